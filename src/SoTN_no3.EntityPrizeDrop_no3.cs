/*
 * Runs one frame of a falling, collectable pickup entity whose record address arrives in A0 and
 * stays in S0. The low 15 bits of the u16 at +48 give the kind (held in S1), the u16 at +44 is the
 * step and the u16 at +46 a substep. A per-kind hook, a forced jump to step 5 and the value at +22
 * are handled first. Then steps below 8 are routed through a table of handler addresses. Each
 * handler probes collision, falls, counts down a byte timer at +128, collects or builds a 52-byte
 * record, and advances the step. The flags wideFrame, destroySelf and blink carry what a handler
 * asks of the shared exit: destruction first, then blinking driven by the counter at +124.
 */
using System.Text.Json;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Expects c to hold the entity address in A0 and m to be a PSMemory. Registers are used
        /// the way the surrounding calls expect: RA is loaded with a resume address before every
        /// call, and results come back in V0 or through the stack buffer at SP+16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_no3(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException when m is any other IMemory, before any
            // register or stack slot is touched.
            PSMemory a = (PSMemory)m;
            // These three flags are set only inside the step handlers and read after the switch.
            // Handlers that leave all three false use the short exit.
            bool wideFrame = false;
            bool destroySelf = false;
            bool blink = false;
            // Opens an 88-byte frame. S0, S1 and RA are saved at 72, 76 and 80, the slots the
            // short exit reloads. SP+16 onward is the result buffer for the collision probes.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S1);
            // Both halfwords are read before any handler runs. S1 drops bit 15 of +48, so for
            // example 0x8011 gives kind 17. Later code rereads +48 when it needs bit 15.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = c.V0 & 32767u;
            // The per-kind hook runs only once the step is past 0. It gets a word picked from a
            // table by kind times 4, so kind 3 reads 12 bytes in, with the entity in A1.
            if (c.V1 != 0u)
            {
                c.V0 = c.S1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU32(c.At + 9352u);
                c.A1 = c.S0;
                c.RA = 2149344964u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338516u);
            }
            // Subtracting 2 and comparing unsigned below 3 accepts only steps 2, 3 and 4. Step 1
            // wraps to 0xFFFFFFFF and step 0 to 0xFFFFFFFE, so both fail.
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 != 0u)
            {
                // A nonzero byte at +72 rewrites the step to 5 before the table lookup below. The
                // step-5 handler therefore runs in this same frame.
                c.V0 = a.ReadU8(c.S0 + 72u);
                if (c.V0 != 0u)
                {
                    c.V0 = 5u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 5u;
                }
            }
            // The u16 at +22 is cleared on every frame. The value 33119 goes in only when the byte
            // at +109 is 24 or more, bit 1 of a global word is clear, and the full u16 at +48
            // equals exactly 1. With bit 15 set, +48 is not 1, so 0x8001 fails the test.
            c.V0 = a.ReadU8(c.S0 + 109u);
            c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
            a.WriteU16(c.S0 + 22u, (ushort)0);
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14140u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 33119u;
                        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 33119u;
                    }
                }
            }
            // The step both bounds and indexes the handler table. Step 3 reads the entry 12 bytes
            // past the table start. Steps 8 and above skip the switch and take the short exit with
            // no handler run.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            bool inTable = c.V0 != 0u;
            c.V0 = c.V1 << 2;
            if (inTable)
            {
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 30176u);
                // The cases are matched by the handler address read from the table, not by step
                // number. Each case reproduces the work found at that address.
                switch (c.V0)
                {
                    // Handler that sets the entity up from the template at base+2744 and
                    // normalises the kind.
                    case 2149345116u:
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2744u;
                        c.RA = 2149345132u;
                        InitializeEntity_no3(c, m);
                        // The u16 global is read before the byte at +24 is cleared. +36 receives
                        // that global minus 20, so a global of 100 stores 80.
                        c.V0 = 2148073472u;
                        c.V0 = a.ReadU16(c.V0 + 29704u);
                        a.WriteU8(c.S0 + 24u, (byte)0);
                        c.V0 = c.V0 - 20u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // Any kind of 24 or above is reset to 0 in both S1 and +48, so the checks
                        // below see kind 0.
                        c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            a.WriteU16(c.S0 + 48u, (ushort)0);
                            c.S1 = 0u;
                        }
                        // The unsigned range check accepts kinds 14 through 22. Kind 17 gives 3,
                        // which is below 9. Kind 13 wraps to 0xFFFFFFFF and is rejected.
                        c.V0 = c.S1 - 14u;
                        c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                        c.A0 = c.S1 & 65535u;
                        if (c.V0 != 0u)
                        {
                            // A global word, doubled, indexes a u16 table at base+9252. When that
                            // entry equals the kind, the entity is rewritten to kind 1 in +48. A0
                            // follows the rewritten kind so the test below sees 1.
                            c.V0 = 2148073472u;
                            c.V0 = a.ReadU32(c.V0 + 31740u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 9252u);
                            if (c.S1 == c.V0)
                            {
                                c.S1 = 1u;
                                a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                c.A0 = c.S1 & 65535u;
                            }
                            else
                            {
                                c.S1 = 1u;
                            }
                        }
                        // Kinds 0 and 2, judged by A0 after any rewrite, get the byte at +70 set
                        // to 4. Other kinds leave +70 untouched.
                        c.V0 = 2u;
                        if (c.A0 == 0u || c.A0 == c.V0)
                        {
                            c.V0 = 4u;
                            a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        }
                        break;
                    }
                    // Handler that probes collision at the entity's own position. It either
                    // discards the entity or advances the step.
                    case 2149345264u:
                    {
                        // The probe routine is read from a global function pointer. It takes the
                        // signed 16-bit x from +2 and y from +6, the buffer address SP+16 in A2,
                        // and 0 in A3. It fills the buffer, and its first word is tested
                        // afterwards.
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149345296u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        // Any of the low three result bits destroys the entity immediately. The
                        // step is then not advanced.
                        c.V0 = c.V0 & 7u;
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149345324u;
                            DestroyEntity_no3(c, m);
                        }
                        else
                        {
                            // With no hit, the step is advanced by one for the next frame.
                            c.V0 = a.ReadU16(c.S0 + 44u);
                            c.V1 = (uint)(short)a.ReadU16(c.S0 + 148u);
                            c.V0 = c.V0 + 1u;
                            c.A2 = c.V1;
                            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            // A nonzero signed value n at +148 sets one bit in a global byte array
                            // for n-1. The shift left 16 and arithmetic right 19 sign-extends and
                            // divides by 8 to give the byte, and the low 3 bits give the bit. For
                            // n = 10 the index is 9, which is byte 1, bit 1.
                            if (c.V1 != 0u)
                            {
                                c.A0 = c.A2 - 1u;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 7u;
                                c.V0 = 1u;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                c.V1 = a.ReadU8(c.At - 16484u);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                a.WriteU8(c.At - 16484u, (byte)c.V1);
                            }
                        }
                        // This runs after either branch above, including after DestroyEntity_no3.
                        // Kind 0 alone gets 0xFFFF0000 at +132 and 2048 at +136.
                        c.V0 = 4294901760u;
                        if (c.S1 == 0u)
                        {
                            a.WriteU32(c.S0 + 132u, c.V0);
                            c.V0 = 2048u;
                            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        }
                        break;
                    }
                    // Handler for the falling phase. It probes above while rising, moves, probes
                    // below, and either lands or keeps falling.
                    case 2149345432u:
                    {
                        // A negative word at +12 means upward motion. A probe at y-7 that reports
                        // bit 0 or bit 2 zeroes +12, so the rise stops there.
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        c.A2 = c.SP + 16u;
                        if ((int)c.V0 < 0)
                        {
                            c.A3 = 0u;
                            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 - 7u;
                            c.RA = 2149345480u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = a.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            if (c.V0 != 0u)
                            {
                                a.WriteU32(c.S0 + 12u, 0u);
                            }
                        }
                        // The probe after MoveEntity_no3 looks 7 pixels below the new position.
                        // Its result bits 0 and 2 decide landing for every kind.
                        c.RA = 2149345512u;
                        MoveEntity_no3(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149345548u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        // Nonzero kinds land only while moving down, when +12 is positive. A hit
                        // while still rising falls through to FallEntity_no3.
                        if (c.S1 != 0u)
                        {
                            bool landed = false;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU32(c.S0 + 12u);
                                if ((int)c.V0 > 0)
                                {
                                    // Landing clears both words at +8 and +12, sets the timer byte
                                    // at +128 to 240, and adds the u16 at SP+40 to y. That u16
                                    // sits 24 bytes into the probe buffer. The step is then
                                    // advanced.
                                    c.V0 = 240u;
                                    a.WriteU32(c.S0 + 8u, 0u);
                                    a.WriteU32(c.S0 + 12u, 0u);
                                    c.A0 = a.ReadU16(c.SP + 40u);
                                    c.V1 = a.ReadU16(c.S0 + 44u);
                                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 6u);
                                    c.V1 = c.V1 + 1u;
                                    c.V0 = c.V0 + c.A0;
                                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                    landed = true;
                                }
                                else
                                {
                                    c.V0 = 240u;
                                }
                            }
                            if (!landed)
                            {
                                c.RA = 2149345644u;
                                FallEntity_no3(c, m);
                            }
                            // For nonzero kinds the routine at this fixed address is called on
                            // every frame of this phase, landed or not. It gets base+9448 in A0
                            // and 2 in A1.
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9448u;
                            c.A1 = 2u;
                            c.RA = 2149345660u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342144u);
                        }
                        else if (c.V0 != 0u)
                        {
                            c.V0 = 96u;
                            c.A0 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        }
                        else
                        {
                            // A kind-0 pickup with nothing below falls through PrizeDropFall_no3
                            // instead of FallEntity_no3.
                            c.V0 = 96u;
                            c.RA = 2149345732u;
                            PrizeDropFall_no3(c, m);
                        }
                        break;
                    }
                    // Handler for resting on the ground until the timer at +128 runs out.
                    case 2149345740u:
                    {
                        // S1 already fits in 15 bits, so the mask leaves it unchanged. It is
                        // passed to PrizeDropFall2_no3 in A0.
                        c.S1 = c.S1 & 65535u;
                        c.A0 = c.S1;
                        c.RA = 2149345752u;
                        PrizeDropFall2_no3(c, m);
                        // Bit 15 of +48 is reread after the call. When set, this frame does not
                        // count the timer down.
                        c.V0 = a.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        // The timer is a byte. A value of 1 reaches 0 and triggers the reload. A
                        // value of 0 wraps to 255 and keeps waiting.
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        // On expiry the timer reloads to 80 for nonzero kinds and 64 for kind 0,
                        // and the step moves on.
                        c.V0 = c.S1 != 0u ? 80u : 64u;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    }
                    // Handler for the final countdown before the entity is removed.
                    case 2149345836u:
                    {
                        c.A0 = c.S1;
                        c.RA = 2149345844u;
                        PrizeDropFall2_no3(c, m);
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        // Adding 255 and keeping the low byte subtracts one. Bit 1 of the sum
                        // matches bit 1 of the new byte, so from 7 the new value 6 clears +86
                        // while from 6 the new value 5 does not.
                        c.V1 = c.V0 + 255u;
                        c.V0 = c.V1;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        bool expired = c.V0 == 0u;
                        c.V0 = c.V1 & 2u;
                        // Reaching zero destroys the entity. Otherwise the u16 at +86 is cleared
                        // only on frames where bit 1 of the new timer is set, which is two frames
                        // in every four.
                        if (expired)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149346052u;
                            DestroyEntity_no3(c, m);
                        }
                        else if (c.V0 != 0u)
                        {
                            a.WriteU16(c.S0 + 86u, (ushort)0);
                        }
                        break;
                    }
                    // Handler run when the pickup is collected. The kind picks the routine, and
                    // each routine receives the kind in A0.
                    case 2149345892u:
                    {
                        c.A0 = c.S1 & 65535u;
                        // Kinds 0 and 1 go to CollectHeart_no3, 2 through 11 to CollectGold_no3,
                        // 12 to CollectHeartVessel_no3 and 13 to CollectDummy_no3. Kinds 14
                        // through 22 go to a fixed address and 23 to CollectLifeVessel_no3. Any
                        // other kind is destroyed. The values put in V0 are not read afterwards.
                        if (c.A0 < 2u)
                        {
                            c.V0 = 1u;
                            c.RA = 2149345916u;
                            CollectHeart_no3(c, m);
                        }
                        else if (c.A0 < 12u)
                        {
                            c.V0 = 12u;
                            c.RA = 2149345940u;
                            CollectGold_no3(c, m);
                        }
                        else if (c.A0 == 12u)
                        {
                            c.V0 = 1u;
                            c.RA = 2149345964u;
                            CollectHeartVessel_no3(c, m);
                        }
                        else if (c.A0 < 14u)
                        {
                            c.V0 = 1u;
                            c.RA = 2149345988u;
                            CollectDummy_no3(c, m);
                        }
                        else if (c.A0 < 23u)
                        {
                            c.V0 = 23u;
                            c.RA = 2149346012u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149344336u);
                        }
                        else if (c.A0 == 23u)
                        {
                            c.V0 = 23u;
                            c.RA = 2149346036u;
                            CollectLifeVessel_no3(c, m);
                        }
                        else
                        {
                            c.V0 = 23u;
                            c.A0 = c.S0;
                            c.RA = 2149346052u;
                            DestroyEntity_no3(c, m);
                        }
                        break;
                    }
                    // Handler run as a small state machine on the substep at +46. Substep 0
                    // allocates a record, 1 settles the entity, 2 animates the record and 3 or
                    // more does nothing.
                    case 2149346060u:
                    {
                        // A u16 substep that is not 1 and is below 2 as a signed value can only be
                        // 0. Values of 2 and above are handled in the else branch.
                        c.V1 = a.ReadU16(c.S0 + 46u);
                        c.V0 = 1u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.S1 - 14u;
                                if (c.V1 == 0u)
                                {
                                    // Substep 0 clears +86 every frame. It repeats the
                                    // kind-rewrite test used at initialisation for kinds 14
                                    // through 22.
                                    c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                                    a.WriteU16(c.S0 + 86u, (ushort)0);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 2148073472u;
                                        c.V0 = a.ReadU32(c.V0 + 31740u);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.V0 = a.ReadU16(c.At + 9252u);
                                        if (c.S1 == c.V0)
                                        {
                                            c.S1 = 1u;
                                            a.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                        }
                                    }
                                    // The allocator pointer is called with 4 and 1, and its 16-bit
                                    // result is sign-extended. A result of -1 means no record, and
                                    // the substep stays 0 so the next frame tries again.
                                    c.A0 = 4u;
                                    c.V0 = 2147745792u;
                                    c.V0 = a.ReadU32(c.V0 - 14408u);
                                    c.A1 = 1u;
                                    c.RA = 2149346204u;
                                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                    c.V0 = c.V0 << 16;
                                    c.A0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = uint.MaxValue;
                                    if (c.A0 != c.V0)
                                    {
                                        // Shifting and adding builds index times 52: (2i+i)*4 =
                                        // 12i, plus i is 13i, times 4 is 52i. Index 3 therefore
                                        // lands 156 bytes past base+28652.
                                        c.V0 = c.A0 << 1;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = 2148007936u;
                                        c.V1 = c.V1 + 28652u;
                                        c.A1 = c.V0 + c.V1;
                                        // The record index is kept at +100 for the later substeps.
                                        // Bit 23 (8388608) is set in the flags word at +52 while
                                        // the record is held.
                                        c.V0 = a.ReadU32(c.S0 + 52u);
                                        c.V1 = 8388608u;
                                        a.WriteU32(c.S0 + 100u, c.A0);
                                        c.V0 = c.V0 | c.V1;
                                        a.WriteU32(c.S0 + 52u, c.V0);
                                        // The record is filled in four 12-byte groups. The three
                                        // bytes at offsets 4–6, 16–18, 28–30 and 40–42 all become
                                        // 128, and bytes 24, 37, 48 and 49 become 32. Offset 26
                                        // gets 26 and offset 14 gets 368.
                                        c.V0 = 26u;
                                        a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                                        c.V0 = 368u;
                                        a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                                        c.V0 = 32u;
                                        a.WriteU8(c.A1 + 49u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 37u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 48u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 24u, (byte)c.V0);
                                        c.V0 = 128u;
                                        a.WriteU8(c.A1 + 42u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 30u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 18u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 6u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 41u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 29u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 17u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 5u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 40u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 28u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 16u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 4u, (byte)c.V0);
                                        c.V0 = 8u;
                                        a.WriteU8(c.A1 + 25u, (byte)0);
                                        a.WriteU8(c.A1 + 13u, (byte)0);
                                        a.WriteU8(c.A1 + 36u, (byte)0);
                                        a.WriteU8(c.A1 + 12u, (byte)0);
                                        a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                                        // The record's u16 at 38 is the entity's +36 value plus
                                        // one. Only after the record is fully written does the
                                        // substep advance to 1.
                                        c.V0 = a.ReadU16(c.S0 + 36u);
                                        c.V0 = c.V0 + 1u;
                                        a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                                        c.V0 = a.ReadU16(c.S0 + 46u);
                                        c.V0 = c.V0 + 1u;
                                        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        c.V0 = c.A0 << 1;
                                    }
                                }
                            }
                            else
                            {
                                // Substep 2 grows and then shrinks a square in the record around
                                // the entity, counting frames in the signed u16 at +138.
                                c.V0 = 2u;
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = c.S1;
                                    c.RA = 2149346720u;
                                    PrizeDropFall2_no3(c, m);
                                    c.V1 = a.ReadU32(c.S0 + 100u);
                                    c.A0 = a.ReadU16(c.S0 + 138u);
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V1 = 2148007936u;
                                    c.V1 = c.V1 + 28652u;
                                    c.A1 = c.V0 + c.V1;
                                    // The counter is incremented and stored before the half-size
                                    // A2 is chosen. Up to 16 the half-size equals the count, and
                                    // +86 is cleared.
                                    c.A0 = c.A0 + 1u;
                                    c.V1 = c.A0;
                                    c.V0 = c.A0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                                    a.WriteU16(c.S0 + 138u, (ushort)c.V1);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = c.V1;
                                        a.WriteU16(c.S0 + 86u, (ushort)0);
                                    }
                                    else
                                    {
                                        // From 17 on, the half-size is 32 minus the count, so 20
                                        // gives 12. Each frame also lowers the three bytes at
                                        // 40–42 by 8 and copies them into the other three groups.
                                        c.V1 = 32u;
                                        c.A2 = c.V1 - c.A0;
                                        c.V0 = a.ReadU8(c.A1 + 40u);
                                        c.V1 = a.ReadU8(c.A1 + 41u);
                                        c.A0 = a.ReadU8(c.A1 + 42u);
                                        c.V0 = c.V0 - 8u;
                                        c.V1 = c.V1 - 8u;
                                        c.A0 = c.A0 - 8u;
                                        a.WriteU8(c.A1 + 40u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 28u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 16u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 4u, (byte)c.V0);
                                        a.WriteU8(c.A1 + 41u, (byte)c.V1);
                                        a.WriteU8(c.A1 + 29u, (byte)c.V1);
                                        a.WriteU8(c.A1 + 17u, (byte)c.V1);
                                        a.WriteU8(c.A1 + 5u, (byte)c.V1);
                                        a.WriteU8(c.A1 + 42u, (byte)c.A0);
                                        a.WriteU8(c.A1 + 30u, (byte)c.A0);
                                        a.WriteU8(c.A1 + 18u, (byte)c.A0);
                                        a.WriteU8(c.A1 + 6u, (byte)c.A0);
                                    }
                                    // The square's edges are x minus and plus A2 and y minus and
                                    // plus A2. Each edge value is written into two of the four
                                    // 12-byte groups. With x 100 and A2 12, the left edge is 88
                                    // and the right edge 112.
                                    c.V0 = a.ReadU16(c.S0 + 2u);
                                    c.V0 = c.V0 - c.A2;
                                    a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                                    a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 2u);
                                    c.V0 = c.A2 + c.V0;
                                    a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                                    a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 6u);
                                    c.V0 = c.V0 - c.A2;
                                    a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                                    a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 6u);
                                    c.V0 = c.A2 + c.V0;
                                    a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                                    a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 138u);
                                    c.V0 = 32u;
                                    // At a count of 32 the record is released through the pointer
                                    // read from the global, and the timer becomes 208. The step is
                                    // set directly to 3 and the substep to 0. The mask 0xFF7FFFFF
                                    // clears only bit 23 of +52.
                                    if (c.V1 == c.V0)
                                    {
                                        c.A0 = a.ReadU32(c.S0 + 100u);
                                        c.V0 = 2147745792u;
                                        c.V0 = a.ReadU32(c.V0 - 14412u);
                                        c.RA = 2149347000u;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.A0 = 4286513152u;
                                        c.A0 = c.A0 | 65535u;
                                        c.V1 = a.ReadU32(c.S0 + 52u);
                                        c.V0 = 208u;
                                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                                        c.V0 = 3u;
                                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                        a.WriteU16(c.S0 + 46u, (ushort)0);
                                        c.V1 = c.V1 & c.A0;
                                        a.WriteU32(c.S0 + 52u, c.V1);
                                    }
                                }
                            }
                            break;
                        }
                        // Substep 1 falls and lands like the main falling phase. Landing advances
                        // the substep instead of the step.
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        c.RA = 2149346428u;
                        MoveEntity_no3(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149346464u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        bool settled = false;
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU32(c.S0 + 12u);
                            if ((int)c.V0 > 0)
                            {
                                // On landing, the velocity words are cleared and y takes the
                                // buffer offset from SP+40. Moving to substep 2 happens only here.
                                c.V0 = a.ReadU16(c.S0 + 6u);
                                c.V1 = a.ReadU16(c.S0 + 46u);
                                a.WriteU32(c.S0 + 8u, 0u);
                                a.WriteU32(c.S0 + 12u, 0u);
                                c.A0 = a.ReadU16(c.SP + 40u);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 + c.A0;
                                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                                settled = true;
                            }
                        }
                        if (!settled)
                        {
                            c.RA = 2149346548u;
                            FallEntity_no3(c, m);
                        }
                        // The fixed routine is called on every frame of substep 1, with the same
                        // arguments as in the falling phase.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9448u;
                        c.A1 = 2u;
                        c.RA = 2149346564u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342144u);
                        // A nonzero count at +138 is only decremented this frame, and +86 is
                        // cleared. Once the count is 0 the record is redrawn as a 2-by-2 square
                        // around x and y, and its u16 at 50 becomes 55.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 138u);
                        a.WriteU16(c.S0 + 86u, (ushort)0);
                        c.V1 = c.V0;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.S0 + 138u, (ushort)c.V0);
                            break;
                        }
                        c.V1 = a.ReadU32(c.S0 + 100u);
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28652u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = a.ReadU16(c.S0 + 2u);
                        c.A1 = c.V0 + c.A0;
                        c.V1 = c.V1 - 1u;
                        a.WriteU16(c.A1 + 32u, (ushort)c.V1);
                        a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V1 = 55u;
                        a.WriteU16(c.A1 + 50u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        break;
                    }
                    // From here on, every handler sets wideFrame, so it leaves through the longer
                    // exit after the switch.
                    case 2149347608u:
                    {
                        wideFrame = true;
                        // A nonzero global word sends the entity elsewhere. It stores an address
                        // at +40, clears +48, sets +38 to 3 and calls SetStep_no3 with A0 zero. It
                        // then re-enters this method at once, so the new step runs in the same
                        // frame.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 13920u);
                        c.A0 = 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2149318656u;
                            c.V0 = c.V0 + 26244u;
                            a.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = 3u;
                            a.WriteU16(c.S0 + 48u, (ushort)0);
                            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.RA = 2149347656u;
                            SetStep_no3(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149347664u;
                            EntityPrizeDrop_no3(c, m);
                            break;
                        }
                        // Otherwise the entity is set up from the template at base+2744. The
                        // counter at +124 is zeroed so blinking starts from 0.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2744u;
                        c.RA = 2149347688u;
                        InitializeEntity_no3(c, m);
                        a.WriteU16(c.S0 + 124u, (ushort)0);
                        blink = true;
                        break;
                    }
                    // Handler that probes the spot and then claims a free entry in a 32-entry u16
                    // slot array at S5.
                    case 2149347696u:
                    {
                        wideFrame = true;
                        c.A2 = c.SP + 16u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149347728u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 7u;
                        // S1 is zeroed before the probe test, so a hit reaches the exit with S1 at
                        // 0.
                        c.S1 = 0u;
                        if (c.V0 != 0u)
                        {
                            destroySelf = true;
                            blink = true;
                            break;
                        }
                        // The search stops at the first zero entry, with S1 as its index, or when
                        // S1 reaches 32. Interrupts.Poll runs on each pass. Shifting left 16 and
                        // arithmetic right 15 turns the index into a byte offset, so index 5 reads
                        // 10 bytes in.
                        c.S5 = 2149384192u;
                        c.S5 = c.S5 + 32216u;
                        c.V0 = c.S1 << 16;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.S5;
                            c.V0 = a.ReadU16(c.V0);
                            bool slotFree = c.V0 == 0u;
                            c.V0 = c.S1 + 1u;
                            if (slotFree)
                            {
                                break;
                            }
                            c.S1 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        // S4 is the found index, sign-extended. A value of 32 means every entry
                        // was in use, and the entity is then destroyed.
                        c.V0 = c.S1 << 16;
                        c.S4 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                        bool hasPrimitive = false;
                        if (c.V0 != 0u)
                        {
                            // With a free entry, the same bit marking as the collision handler is
                            // applied for the value at +148. The allocator is then called with 4
                            // and 1.
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 148u);
                            c.A0 = c.V0;
                            if (c.V0 != 0u)
                            {
                                c.A0 = c.A0 - 1u;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 7u;
                                c.V0 = 1u;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                c.V1 = a.ReadU8(c.At - 16484u);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 2147745792u;
                                c.At = c.At + c.A1;
                                a.WriteU8(c.At - 16484u, (byte)c.V1);
                            }
                            c.A0 = 4u;
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14408u);
                            c.A1 = 1u;
                            c.RA = 2149347920u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.S3 = (uint)((int)c.V0 >> 16);
                            c.V0 = uint.MaxValue;
                            hasPrimitive = c.S3 != c.V0;
                            c.V1 = 8388608u;
                        }
                        // A full slot array or a -1 from the allocator destroys the entity
                        // directly. destroySelf and blink stay false here.
                        if (!hasPrimitive)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149347948u;
                            DestroyEntity_no3(c, m);
                            break;
                        }
                        // The record index goes to +100 and bit 23 of +52 is set. The claimed slot
                        // is marked 480 so later searches skip it. The slot index is kept at +140.
                        c.V0 = a.ReadU32(c.S0 + 52u);
                        a.WriteU32(c.S0 + 100u, c.S3);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S0 + 52u, c.V0);
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 480u;
                        a.WriteU16(c.V0, (ushort)c.V1);
                        // S2 is used as it arrives in the register, masked to 16 bits. Values
                        // below 169 select a 52-byte entry from one table and read offsets 44 and
                        // 46. Larger values subtract 169 and select a 32-byte entry from a second
                        // table, reading offsets 24 and 26.
                        c.V1 = c.S2 & 65535u;
                        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
                        a.WriteU16(c.S0 + 140u, (ushort)c.S1);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V1 = 2147745792u;
                            c.V1 = a.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = a.ReadU16(c.V0 + 44u);
                            c.A1 = a.ReadU16(c.V0 + 46u);
                        }
                        else
                        {
                            c.S2 = c.S2 - 169u;
                            c.V0 = c.S2 & 65535u;
                            c.V1 = 2147745792u;
                            c.V1 = a.ReadU32(c.V1 - 14284u);
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = a.ReadU16(c.V0 + 24u);
                            c.A1 = a.ReadU16(c.V0 + 26u);
                        }
                        // The two u16 values in A0 and A1 and the slot index in A2 are passed to a
                        // routine read from a global pointer.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14292u);
                        c.A2 = c.S4;
                        c.RA = 2149348104u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The record bytes are derived from the slot index. For S1 = 10: (10&7)<<4
                        // = 32 gives 33 and 47, and (10&24)<<1 = 16 gives 145 and 159. Offset 14
                        // then gets 474.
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
                        // The record gets 26 at offset 26, 128 at 38 and 6 at 50. The entity's
                        // blink counter at +124 starts at 128, and the step advances.
                        c.V0 = 26u;
                        a.WriteU16(c.A3 + 26u, (ushort)c.V0);
                        c.V0 = c.S1 + 464u;
                        a.WriteU8(c.A3 + 49u, (byte)c.V1);
                        a.WriteU8(c.A3 + 37u, (byte)c.V1);
                        c.V1 = 128u;
                        a.WriteU16(c.A3 + 14u, (ushort)c.V0);
                        c.V0 = 6u;
                        a.WriteU8(c.A3 + 36u, (byte)c.A1);
                        a.WriteU8(c.A3 + 12u, (byte)c.A1);
                        a.WriteU8(c.A3 + 48u, (byte)c.A0);
                        a.WriteU8(c.A3 + 24u, (byte)c.A0);
                        a.WriteU8(c.A3 + 25u, (byte)c.A2);
                        a.WriteU8(c.A3 + 13u, (byte)c.A2);
                        a.WriteU16(c.A3 + 38u, (ushort)c.V1);
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        a.WriteU16(c.S0 + 124u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        blink = true;
                        break;
                    }
                    // Falling handler for these cases. It probes, moves and lands the same way the
                    // nonzero-kind falling phase does, and also asks for blinking.
                    case 2149348248u:
                    {
                        wideFrame = true;
                        blink = true;
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        c.A2 = c.SP + 16u;
                        if ((int)c.V0 < 0)
                        {
                            c.A3 = 0u;
                            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 - 7u;
                            c.RA = 2149348296u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = a.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            if (c.V0 != 0u)
                            {
                                a.WriteU32(c.S0 + 12u, 0u);
                            }
                        }
                        c.RA = 2149348328u;
                        MoveEntity_no3(c, m);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 + 7u;
                        c.RA = 2149348364u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        bool landed = false;
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU32(c.S0 + 12u);
                            if ((int)c.V0 > 0)
                            {
                                c.V0 = 240u;
                                a.WriteU32(c.S0 + 8u, 0u);
                                a.WriteU32(c.S0 + 12u, 0u);
                                c.A0 = a.ReadU16(c.SP + 40u);
                                c.V1 = a.ReadU16(c.S0 + 44u);
                                a.WriteU8(c.S0 + 128u, (byte)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 6u);
                                c.V1 = c.V1 + 1u;
                                c.V0 = c.V0 + c.A0;
                                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                landed = true;
                            }
                            else
                            {
                                c.V0 = 240u;
                            }
                        }
                        if (!landed)
                        {
                            c.RA = 2149348452u;
                            FallEntity_no3(c, m);
                        }
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 9448u;
                        c.A1 = 2u;
                        c.RA = 2149348468u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149342144u);
                        break;
                    }
                    // Waiting handler for these cases, which always passes kind 1 to
                    // PrizeDropFall2_no3.
                    case 2149348476u:
                    {
                        wideFrame = true;
                        blink = true;
                        c.A0 = 1u;
                        c.RA = 2149348484u;
                        PrizeDropFall2_no3(c, m);
                        c.V0 = a.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 & 32768u;
                        c.V1 = 16u;
                        // When bit 15 of +48 is set, the slot recorded at +140 is rewritten to 16
                        // and the timer is left alone.
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 140u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149384192u;
                            c.At = c.At + c.V0;
                            a.WriteU16(c.At + 32216u, (ushort)c.V1);
                            break;
                        }
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        // On expiry the timer reloads to 80 and the step advances.
                        c.V1 = 80u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        a.WriteU8(c.S0 + 128u, (byte)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    }
                    // Final countdown for these cases. Zero asks the exit to destroy the entity.
                    case 2149348584u:
                    {
                        wideFrame = true;
                        blink = true;
                        c.A0 = 1u;
                        c.RA = 2149348592u;
                        PrizeDropFall2_no3(c, m);
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        c.A0 = c.V0 + 255u;
                        c.V0 = c.A0;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u)
                        {
                            destroySelf = true;
                            break;
                        }
                        c.V1 = a.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A3 = c.V0 + c.V1;
                        // While counting, the record's u16 at 50 flips with bit 1 of the new
                        // timer. A timer of 3 gives 8 and a timer of 4 gives 2.
                        c.V0 = c.A0 & 2u;
                        c.V0 = c.V0 != 0u ? 8u : 2u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        break;
                    }
                    // Collection handler for these cases. It always asks the exit to destroy the
                    // entity and to blink.
                    case 2149348696u:
                    {
                        wideFrame = true;
                        destroySelf = true;
                        blink = true;
                        // A nonzero word at this global address is passed on, using the companion
                        // word 4 bytes above it. The routine from the release pointer is called
                        // with it, and then the word is zeroed so the release is not repeated.
                        c.S1 = 2148073472u;
                        c.S1 = c.S1 + 29712u;
                        c.V0 = a.ReadU32(c.S1);
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2148073472u;
                            c.A0 = a.ReadU32(c.A0 + 29716u);
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14412u);
                            c.RA = 2149348748u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            a.WriteU32(c.S1, 0u);
                        }
                        // A routine read from a global pointer is called with 1660 in A0.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14372u);
                        c.A0 = 1660u;
                        c.RA = 2149348772u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The same split at 169 picks the table, with the index left in A0. The
                        // flag in A1 is 0 for the 52-byte table and 2 for the 32-byte table. For
                        // S2 = 170 the index is 1, the flag is 2 and the entry lies 32 bytes in.
                        c.A0 = c.S2 & 65535u;
                        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0u;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 2147745792u;
                            c.V1 = a.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                        }
                        else
                        {
                            c.S2 = c.S2 - 169u;
                            c.A0 = c.S2 & 65535u;
                            c.A1 = 2u;
                            c.V1 = 2147745792u;
                            c.V1 = a.ReadU32(c.V1 - 14284u);
                            c.V0 = c.A0 << 5;
                        }
                        // The first word of the chosen entry is kept in S1 across the call. It is
                        // then passed to BottomCornerText_no3 with A1 set to 1.
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792u;
                        c.V1 = a.ReadU32(c.V1 - 14260u);
                        c.S1 = a.ReadU32(c.V0);
                        c.RA = 2149348868u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149348880u;
                        BottomCornerText_no3(c, m);
                        break;
                    }
                    // Any other table entry is called through the dispatcher, and the method
                    // returns straight after it, skipping both exits below.
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Handlers that never set wideFrame reload RA, S1 and S0 from the slots saved at entry
            // and drop the 88-byte frame.
            if (!wideFrame)
            {
                c.RA = a.ReadU32(c.SP + 80u);
                c.S1 = a.ReadU32(c.SP + 76u);
                c.S0 = a.ReadU32(c.SP + 72u);
                c.SP = c.SP + 88u;
                return;
            }
            // A requested destruction runs before blinking. The blink test below then reads the
            // step from the same record after DestroyEntity_no3 has run.
            if (destroySelf)
            {
                c.A0 = c.S0;
                c.RA = 2149348888u;
                DestroyEntity_no3(c, m);
            }
            // Blinking applies only from step 2 on. The counter at +124 drops by one per frame and
            // stops at 0. BlinkItem_no3 gets the entity and the current counter, so a counter of
            // 128 lasts 128 frames.
            if (blink)
            {
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    }
                    c.A1 = a.ReadU16(c.S0 + 124u);
                    c.A0 = c.S0;
                    c.RA = 2149348952u;
                    BlinkItem_no3(c, m);
                }
            }
            // The wide exit reloads RA from 88 and S5 down to S0 from 84 to 64, then releases 96
            // bytes.
            c.RA = a.ReadU32(c.SP + 88u);
            c.S5 = a.ReadU32(c.SP + 84u);
            c.S4 = a.ReadU32(c.SP + 80u);
            c.S3 = a.ReadU32(c.SP + 76u);
            c.S2 = a.ReadU32(c.SP + 72u);
            c.S1 = a.ReadU32(c.SP + 68u);
            c.S0 = a.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
