/*
 * Runs one call of a state machine whose state is the halfword at 2147942400+25350, along with
 * three small helpers that read or change the same globals. DopplegangerStepKill_bo4 branches on
 * that state. State 0 picks one of four modes from a flags word and creates objects. State 1 ramps
 * twelve bytes of a fixed record. State 2 clears an image buffer nibble by nibble over 64 calls.
 * States 16 to 18 run an 80-call countdown, and state 128 sets one bit. Every path except a slot
 * match in state 0 ends in a shared tail that decelerates and pulls a signed halfword down toward
 * -640. BO4_BatFormFinished, func_8011690C_bo4 and CheckWingSmashInput_bo4 test or move these
 * globals and report through V0.
 */
#pragma warning disable CS8383
#pragma warning disable CS8321
#pragma warning disable CS8381
#pragma warning disable CS0219
#pragma warning disable CS0649
#pragma warning disable CS0164
#pragma warning disable CS0169
#pragma warning disable CS0649

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Takes its inputs in registers: A0 points to a flags word, which is kept in S1 for state 0,
    /// and the low 16 bits of A1 are compared with 12 in state 0. S0 holds 2148073472+32348
    /// throughout, so S0+24 and 2148073472+32372 name the same byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepKill_bo4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Reserves a 32-byte frame and saves S1, S0 and RA at offsets 20, 16 and 24; the epilogue
        // restores them from the same slots, so every path must reach it.
        c.SP -= 32u;
        memory.WriteU32((c.SP + 20u), c.S1);
        c.S1 = c.A0;
        c.A0 = 2147942400u;
        c.A0 += 25329u;
        c.V0 = 4u;
        memory.WriteU32((c.SP + 16u), c.S0);
        c.S0 = 2148073472u;
        c.S0 += 32348u;
        memory.WriteU32((c.SP + 24u), c.RA);
        // Writes 4 to the byte at 2147942400+25329 on every call, before any branch.
        memory.WriteU8(c.A0, (byte)c.V0);
        c.V1 = 2147942400u;
        // Loads the state. The nested tests send 16 to the countdown setup, 17 and 18 to their
        // labels, 128 to the bit set, 0, 1 and 2 to their labels, and any other value straight to
        // the shared tail; because the value is read unsigned, the "below 2 but not 1" case can
        // only be 0.
        c.V1 = memory.ReadU16(c.V1 + 25350u);
        c.V0 = 16u;
        // State 16 skips the big block and lands after it, where the countdown is armed and the
        // state becomes 17.
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    goto L_802BE13C;
                }
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.A1 << 16;
                        goto L_802BE128;
                    }
                    c.V0 = c.A1 << 16;
                    goto L_802BE9D4;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A3 = 0u;
                    goto L_802BE294;
                }
                c.A3 = 0u;
                goto L_802BE9D4;
            }
            c.V0 = 18u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 18) ? 1u : 0u;
                goto L_802BE2DC;
            }
            c.V0 = ((int)c.V1 < 18) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 5u;
                goto L_802BE2D4;
            }
            c.V0 = 5u;
            c.V0 = 128u;
            if (c.V1 != c.V0)
            {
                goto L_802BE9D4;
            }
            // Only state 128 reaches this jump.
            goto L_802BE994;
            L_802BE128:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 12u;
            c.At = 2147942400u;
            // Clears two words first, so state 0 has already reset them even when the scan finds a
            // match and returns early.
            memory.WriteU32(c.At + 25316u, 0u);
            c.At = 2147942400u;
            memory.WriteU32(c.At + 25312u, 0u);
            if (c.V0 != c.V1)
            {
                c.V1 = c.A0 + 2983u;
            }
            else
            {
                // V1 starts at 2147942400+28312 (A0 still holds 2147942400+25329), and A0 becomes
                // a slot index running from 16 to 63, with slots 188 bytes apart.
                c.V1 = c.A0 + 2983u;
                c.A0 = 16u;
                c.A1 = 32u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A slot matches when its halfword at offset 38 equals 32; the first match
                    // jumps to L_FoundEntity, which skips the rest of state 0 and the shared tail.
                    c.V0 = memory.ReadU16(c.V1 + 38u);
                    if (c.V0 == c.A1)
                    {
                        c.A0 += 1u;
                        goto L_FoundEntity;
                    }
                    c.A0 += 1u;
                    c.V0 = ((int)c.A0 < 64) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V1 += 188u;
                }
                c.V1 += 188u;
            }
            // Reached when no slot matched or the argument was not 12: calls the function whose
            // address is stored at 2147745792-14372 with A0 = 2022, then the two helpers.
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14372u);
            c.A0 = 2022u;
            c.RA = 2149349848u;
            Dispatcher.Call(c, memory, c.V0);
            c.RA = 2149349856u;
            func_us_801C72BC(c, m);
            c.RA = 2149349864u;
            func_us_801C7340(c, m);
            // V0 = -262144 | 49152 = -212992 is stored in the word at 2147942400+25316, which
            // state 1 raises by 5632 per call; the following call gets A0 = -131072 | 49152 =
            // -81920.
            c.V0 = 4294705152u;
            c.V0 |= 49152u;
            c.A0 = 4294836224u;
            c.At = 2147942400u;
            memory.WriteU32(c.At + 25316u, c.V0);
            c.A0 |= 49152u;
            c.RA = 2149349892u;
            Dispatcher.Call(c, memory, 2149340704u);
            c.V0 = 192u;
            c.At = 2147942400u;
            memory.WriteU8(c.At + 25476u, (byte)c.V0);
            c.At = 2147942400u;
            memory.WriteU16(c.At + 25334u, (ushort)0);
            c.At = 2147942400u;
            memory.WriteU16(c.At + 25338u, (ushort)0);
            c.At = 2147942400u;
            memory.WriteU16(c.At + 25336u, (ushort)0);
            // Tests bits of the flags word in priority order 0x8000, 0x4000, 0x2000, giving modes
            // 1, 2 and 3; if none is set, the mode is 0. Each mode passes its own code (3, 9, 10
            // or 1) to func_80118C28_bo4, creates two objects from the pointer at
            // 2147942400-15432, and stores the mode at 2149384192+15672 for state 1.
            c.A0 = memory.ReadU32(c.S1);
            c.V0 = c.A0 & 32768u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 & 16384u;
            }
            else
            {
                c.V0 = c.A0 & 16384u;
                c.A0 = 3u;
                c.RA = 2149349956u;
                func_80118C28_bo4(c, m);
                c.A1 = 5177344u;
                c.A1 |= 44u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149349980u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.A1 = 131072u;
                c.A1 |= 51u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350004u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                memory.WriteU32(c.At + 15672u, c.V0);
                c.V0 = 128u;
                goto L_802BE52C;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 & 8192u;
            }
            else
            {
                c.V0 = c.A0 & 8192u;
                c.A0 = 9u;
                c.RA = 2149350040u;
                func_80118C28_bo4(c, m);
                c.A1 = 5832704u;
                c.A1 |= 44u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350064u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.A1 = 65536u;
                c.A1 |= 45u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350088u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = 2u;
                c.At = 2149384192u;
                memory.WriteU32(c.At + 15672u, c.V0);
                c.V0 = 128u;
                goto L_802BE52C;
            }
            if (c.V0 != 0u)
            {
                c.A0 = 10u;
                c.RA = 2149350124u;
                func_80118C28_bo4(c, m);
                c.A1 = 5898240u;
                c.A1 |= 44u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350148u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.A1 = 46u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350168u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = 3u;
                c.At = 2149384192u;
                memory.WriteU32(c.At + 15672u, c.V0);
                // Only mode 3 also writes 48 to the byte at 2147942400+25328.
                c.V0 = 48u;
                c.At = 2147942400u;
                memory.WriteU8(c.At + 25328u, (byte)c.V0);
                c.V0 = 128u;
            }
            else
            {
                c.A0 = 1u;
                c.RA = 2149350208u;
                func_80118C28_bo4(c, m);
                c.A1 = 5439488u;
                c.A1 |= 44u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350232u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.A1 = 327680u;
                c.A1 |= 49u;
                c.A0 = 2147942400u;
                c.A0 = memory.ReadU32(c.A0 - 15432u);
                c.A2 = 0u;
                c.RA = 2149350256u;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.At = 2149384192u;
                memory.WriteU32(c.At + 15672u, 0u);
                c.V0 = 128u;
            }
            // All four modes arrive with V0 = 128. They fill twelve bytes, four groups of three at
            // S0+24, +28, +32 and +36, with 128, set byte S0+27 to 1, and raise the state to 1.
            L_802BE52C:
            c.A0 = 2147942400u;
            c.A0 += 25350u;
            memory.WriteU8((c.S0 + 37u), (byte)c.V0);
            memory.WriteU8((c.S0 + 38u), (byte)c.V0);
            memory.WriteU8((c.S0 + 36u), (byte)c.V0);
            memory.WriteU8((c.S0 + 33u), (byte)c.V0);
            memory.WriteU8((c.S0 + 34u), (byte)c.V0);
            memory.WriteU8((c.S0 + 32u), (byte)c.V0);
            memory.WriteU8((c.S0 + 29u), (byte)c.V0);
            memory.WriteU8((c.S0 + 30u), (byte)c.V0);
            memory.WriteU8((c.S0 + 28u), (byte)c.V0);
            memory.WriteU8((c.S0 + 25u), (byte)c.V0);
            memory.WriteU8((c.S0 + 26u), (byte)c.V0);
            memory.WriteU8((c.S0 + 24u), (byte)c.V0);
            c.V0 = memory.ReadU16(c.A0);
            c.V1 = 1u;
            memory.WriteU8((c.S0 + 27u), (byte)c.V1);
            c.V0 += 1u;
            memory.WriteU16(c.A0, (ushort)c.V0);
            goto L_802BE9D4;
            L_802BE13C:
            c.V0 = 2149384192u;
            c.V0 = memory.ReadU32(c.V0 + 15672u);
            if (c.V0 != 0u)
            {
                c.V0 -= 1u;
            }
            else
            {
                // Mode 0: byte S0+24 rises by 1 while below 248 and byte S0+25 falls by 1 while at
                // least 9. Then S0+24 is copied to +28, +32 and +36, and S0+25 to the other seven
                // bytes.
                c.V0 -= 1u;
                c.V1 = 2148073472u;
                c.V1 = memory.ReadU8(c.V1 + 32372u);
                c.V0 = (c.V1 < 248u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 1u;
                }
                else
                {
                    c.V0 = c.V1 + 1u;
                    c.At = 2148073472u;
                    memory.WriteU8(c.At + 32372u, (byte)c.V0);
                }
                c.V1 = 2148073472u;
                c.V1 = memory.ReadU8(c.V1 + 32373u);
                c.V0 = (c.V1 < 9u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1u;
                }
                else
                {
                    c.V0 = c.V1 - 1u;
                    c.At = 2148073472u;
                    memory.WriteU8(c.At + 32373u, (byte)c.V0);
                }
                c.V1 = 2148073472u;
                c.V1 = memory.ReadU8(c.V1 + 32372u);
                c.V0 = 2148073472u;
                c.V0 = memory.ReadU8(c.V0 + 32373u);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32376u, (byte)c.V1);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32380u, (byte)c.V1);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32384u, (byte)c.V1);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32385u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32386u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32381u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32382u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32377u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32378u, (byte)c.V0);
                c.At = 2148073472u;
                memory.WriteU8(c.At + 32374u, (byte)c.V0);
                c.V0 = 2149384192u;
                c.V0 = memory.ReadU32(c.V0 + 15672u);
                // Both paths leave mode - 1 in V0, so the unsigned test below holds only for modes
                // 1 and 2; mode 0 gives 4294967295.
                c.V0 -= 1u;
            }
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                // Modes 1 and 2: byte S0+25 falls by 1 per call until it is below 9, and its value
                // is copied to the other eleven bytes.
                c.V0 = memory.ReadU8(c.S0 + 25u);
                c.V0 = (c.V0 < 9u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = memory.ReadU8(c.S0 + 25u);
                    c.V0 -= 1u;
                    memory.WriteU8((c.S0 + 25u), (byte)c.V0);
                }
                c.V0 = memory.ReadU8(c.S0 + 25u);
                memory.WriteU8((c.S0 + 37u), (byte)c.V0);
                memory.WriteU8((c.S0 + 38u), (byte)c.V0);
                memory.WriteU8((c.S0 + 33u), (byte)c.V0);
                memory.WriteU8((c.S0 + 34u), (byte)c.V0);
                memory.WriteU8((c.S0 + 29u), (byte)c.V0);
                memory.WriteU8((c.S0 + 30u), (byte)c.V0);
                memory.WriteU8((c.S0 + 26u), (byte)c.V0);
                memory.WriteU8((c.S0 + 24u), (byte)c.V0);
                memory.WriteU8((c.S0 + 28u), (byte)c.V0);
                memory.WriteU8((c.S0 + 32u), (byte)c.V0);
                memory.WriteU8((c.S0 + 36u), (byte)c.V0);
            }
            c.V1 = 2149384192u;
            c.V1 = memory.ReadU32(c.V1 + 15672u);
            c.V0 = 3u;
            // Mode 3: S0+24 rises to 248 and is copied to +26, +28, +30, +32, +34, +36 and +38.
            // S0+25 also rises until 248 and is copied to +29, +33 and +37.
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU8(c.S0 + 24u);
                c.V0 = (c.V0 < 248u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU8(c.S0 + 24u);
                    c.V0 -= 1u;
                    memory.WriteU8((c.S0 + 24u), (byte)c.V0);
                }
                c.V1 = memory.ReadU8(c.S0 + 25u);
                c.V0 = memory.ReadU8(c.S0 + 24u);
                c.V1 = (c.V1 < 248u) ? 1u : 0u;
                memory.WriteU8((c.S0 + 26u), (byte)c.V0);
                memory.WriteU8((c.S0 + 30u), (byte)c.V0);
                memory.WriteU8((c.S0 + 34u), (byte)c.V0);
                memory.WriteU8((c.S0 + 38u), (byte)c.V0);
                memory.WriteU8((c.S0 + 28u), (byte)c.V0);
                memory.WriteU8((c.S0 + 32u), (byte)c.V0);
                if (c.V1 == 0u)
                {
                    memory.WriteU8((c.S0 + 36u), (byte)c.V0);
                }
                else
                {
                    memory.WriteU8((c.S0 + 36u), (byte)c.V0);
                    c.V0 = memory.ReadU8(c.S0 + 25u);
                    c.V0 += 1u;
                    memory.WriteU8((c.S0 + 25u), (byte)c.V0);
                }
                c.V0 = memory.ReadU8(c.S0 + 25u);
                memory.WriteU8((c.S0 + 29u), (byte)c.V0);
                memory.WriteU8((c.S0 + 33u), (byte)c.V0);
                memory.WriteU8((c.S0 + 37u), (byte)c.V0);
            }
            // Adds 5632 per call to the word at 2147942400+25316; once the result exceeds 16384
            // the word is set to 4096, e.g. 15360 + 5632 = 20992 becomes 4096.
            c.V1 = 2147942400u;
            c.V1 += 25316u;
            c.V0 = memory.ReadU32(c.V1);
            c.V0 += 5632u;
            memory.WriteU32(c.V1, c.V0);
            c.V0 = ((int)c.V0 < 16385) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 4096u;
            }
            else
            {
                c.V0 = 4096u;
                memory.WriteU32(c.V1, c.V0);
            }
            c.V0 = 2147942400u;
            // State 1 ends only when the signed halfword at 2147942400+25386 is negative.
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 25386u);
            if ((int)c.V0 >= 0)
            {
                goto L_802BE9D4;
            }
            c.A0 = 2149056512u;
            c.A0 += 8152u;
            c.A1 = 2149384192u;
            c.A1 += 16924u;
            c.RA = 2149350864u;
            // Passes the rectangle at 2149056512+8152 and the buffer at 2149384192+16924; state 2
            // edits that buffer and passes the same rectangle to LoadImage.
            SoTN_main.StoreImage(c, m);
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU32(c.V0 - 15432u);
            c.V1 = memory.ReadU16(c.V0 + 46u);
            c.A0 = 64u;
            c.At = 2149384192u;
            // Prepares state 2: the nibble cursor at 2149384192+15664 starts at 0 and the pass
            // counter at +15668 at 64. Then the halfword at offset 46 of the record that the
            // pointer at 2147942400-15432 refers to is incremented.
            memory.WriteU32(c.At + 15664u, 0u);
            c.At = 2149384192u;
            memory.WriteU32(c.At + 15668u, c.A0);
            c.V1 += 1u;
            memory.WriteU16(c.V0 + 46u, (ushort)c.V1);
            goto L_802BE9D4;
            // State 2: each call makes four passes over the buffer, and each pass clears sixteen
            // 4-bit values.
            L_802BE294:
            c.A1 = 2149384192u;
            c.A1 += 16924u;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = memory.ReadU32(c.V1 + 15664u);
                c.A0 = 0u;
                // Cursor W picks the start: A2 = buffer + ((W >> 1) & 7) + ((W << 1) & 480); for W
                // = 35, 17 & 7 = 1 and 70 & 480 = 64, so A2 = buffer + 65.
                c.V0 = (uint)((int)c.V1 >> 1);
                c.V0 &= 7u;
                c.A2 = c.V0 + c.A1;
                c.V1 = c.V1 << 1;
                c.V1 &= 480u;
                c.A2 = c.A2 + c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 2149384192u;
                    c.V0 = memory.ReadU32(c.V0 + 15664u);
                    // An even W keeps only the low nibble of each byte and clears the high one; an
                    // odd W keeps only the high nibble.
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        // Entry A0 (0 to 15) lies at A2 + (A0 & 3) * 8 + (A0 >> 2) * 512, a 4 by 4
                        // grid; e.g. A0 = 5 gives 8 + 512 = +520.
                        c.V0 = c.A0 & 3u;
                        c.V1 = (uint)((int)c.A0 >> 2);
                        c.V1 = c.V1 << 9;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 + c.A2;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = memory.ReadU8(c.V1);
                        c.V0 = c.V0 & 15u;
                    }
                    else
                    {
                        c.V0 = c.A0 & 3u;
                        c.V1 = (uint)((int)c.A0 >> 2);
                        c.V1 = c.V1 << 9;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 + c.A2;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = memory.ReadU8(c.V1);
                        c.V0 = c.V0 & 240u;
                    }
                    memory.WriteU8(c.V1, (byte)c.V0);
                    c.A0 = c.A0 + 1u;
                    c.V0 = ((int)c.A0 < 16) ? 1u : 0u;
                } while (c.V0 != 0u);
                c.V0 = 2149384192u;
                c.V0 = memory.ReadU32(c.V0 + 15664u);
                c.A3 = c.A3 + 1u;
                // W advances by 35 modulo 256. Since 35 is odd, the 256 cursor values used over 64
                // calls of four passes are all different, so each one is used exactly once.
                c.V0 += 35u;
                c.V0 &= 255u;
                c.At = 2149384192u;
                memory.WriteU32(c.At + 15664u, c.V0);
                c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
            } while (c.V0 != 0u);
            c.A0 = 2149056512u;
            c.A0 += 8152u;
            c.RA = 2149351120u;
            // Writes the edited buffer back with the same rectangle; A1 still holds the buffer
            // address because the loops never change it.
            SoTN_main.LoadImage(c, m);
            c.V0 = 2149384192u;
            c.V0 = memory.ReadU32(c.V0 + 15668u);
            // Decrements the pass counter. After 64 calls it reaches 0, the word at
            // 2147942400+25316 and byte S0+27 are cleared, and the record's halfword at offset 46
            // is set to 128.
            c.V0 = c.V0 - 1u;
            c.At = 2149384192u;
            memory.WriteU32(c.At + 15668u, c.V0);
            if (c.V0 != 0u)
            {
                c.V0 = 128u;
                goto L_802BE9D4;
            }
            c.V0 = 128u;
            c.At = 2147942400u;
            memory.WriteU32(c.At + 25316u, 0u);
            memory.WriteU8((c.S0 + 27u), (byte)0);
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU32(c.V1 - 15432u);
            memory.WriteU16(c.V1 + 46u, (ushort)c.V0);
            goto L_802BE9D4;
        }
        // State 16 lands here: the countdown at 2149384192+15676 gets 80 and the state becomes 17.
        c.V0 = 80u;
        c.At = 2149384192u;
        memory.WriteU32(c.At + 15676u, c.V0);
        c.V0 = 17u;
        c.At = 2147942400u;
        memory.WriteU16(c.At + 25350u, (ushort)c.V0);
        goto L_802BE9D4;
        // State 17: writes 5 to the halfword at 2149384192+19918 on every call.
        L_802BE2D4:
        c.V1 = 2149384192u;
        c.V1 = memory.ReadU32(c.V1 + 15676u);
        c.At = 2149384192u;
        memory.WriteU16(c.At + 19918u, (ushort)c.V0);
        // Rounds the countdown toward zero to a multiple of 16, adding 15 first when it is
        // negative, and compares the result with countdown - 7. They match when the countdown is 7
        // above a multiple of 16: at 71, 64 equals 64, so the match happens at 71, 55, 39, 23 and
        // 7.
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 << 4;
        c.V1 -= 7u;
        if (c.V0 != c.V1)
        {
            c.V0 = 4096u;
        }
        else
        {
            c.V0 = 4096u;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32(c.V1 - 14372u);
            c.At = 2149384192u;
            // On those calls the whole word at 2149384192+19772 becomes 4096, which clears bits 8
            // and 128, the bits tested by BO4_BatFormFinished and CheckWingSmashInput_bo4. The
            // stored function is then called with A0 = 1544.
            memory.WriteU32(c.At + 19772u, c.V0);
            c.A0 = 1544u;
            c.RA = 2149351284u;
            Dispatcher.Call(c, memory, c.V1);
        }
        c.V0 = 2149384192u;
        c.V0 = memory.ReadU32(c.V0 + 15676u);
        // After 80 calls the countdown reaches 0: SetDopplegangerAnim_bo4 gets 62, one object is
        // created, and the state becomes 18.
        c.V0 -= 1u;
        c.At = 2149384192u;
        memory.WriteU32(c.At + 15676u, c.V0);
        if (c.V0 != 0u)
        {
            goto L_802BE9D4;
        }
        c.A0 = 62u;
        c.RA = 2149351324u;
        SetDopplegangerAnim_bo4(c, m);
        c.A1 = 196608u;
        c.A1 |= 16u;
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149351348u;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU16(c.V0 + 25350u);
        c.V0 += 1u;
        c.At = 2147942400u;
        memory.WriteU16(c.At + 25350u, (ushort)c.V0);
        goto L_802BE9D4;
        L_802BE2DC:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 25386u);
        if ((int)c.V0 >= 0)
        {
            c.V0 = 128u;
            goto L_802BE9D4;
        }
        c.V0 = 128u;
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        c.At = 2148073472u;
        memory.WriteU8(c.At + 32375u, (byte)0);
        memory.WriteU16(c.V1 + 46u, (ushort)c.V0);
        goto L_802BE9D4;
        // Reached only from the state 0 scan: calls the stored function with 2022, sets the state
        // back to 16, and jumps to the epilogue, so DecelerateX_bo4 is skipped.
        L_FoundEntity:
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14372u);
        c.A0 = 2022u;
        c.RA = 2149351444u;
        Dispatcher.Call(c, memory, c.V0);
        c.V0 = 16u;
        c.At = 2147942400u;
        memory.WriteU16(c.At + 25350u, (ushort)c.V0);
        goto L_802BEAC0;
        L_802BE994:
        c.V0 = 2149056512u;
        c.V0 = memory.ReadU32(c.V0 + 1440u);
        c.V0 |= 4u;
        c.At = 2149056512u;
        memory.WriteU32(c.At + 1440u, c.V0);
        L_802BE9D4:
        c.A0 = 1024u;
        c.RA = 2149351496u;
        DecelerateX_bo4(c, m);
        c.A0 = 2147942400u;
        c.A0 += 25384u;
        // The signed halfword at 2147942400+25334, zeroed in state 0, changes only when the
        // halfword at 2147942400+25384 is 15 or more.
        c.V0 = memory.ReadU16(c.A0);
        c.V0 = (c.V0 < 15u) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V1 = 65536u;
        }
        else
        {
            c.V1 = 65536u;
            c.V0 = memory.ReadU32(c.A0);
            c.V1 |= 22u;
            // When the 32-bit word at 2147942400+25384 equals 65558, the halfword drops by an
            // extra 256.
            if (c.V0 == c.V1)
            {
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU16(c.V0 + 25334u);
                c.V0 -= 256u;
                c.At = 2147942400u;
                memory.WriteU16(c.At + 25334u, (ushort)c.V0);
            }
            c.V0 = 2147942400u;
            c.V0 = memory.ReadU16(c.V0 + 25334u);
            // Drops by 6 per call and is set to -640 once it goes below that; starting from 0 this
            // takes 107 calls (-642 becomes -640).
            c.V0 -= 6u;
            c.At = 2147942400u;
            memory.WriteU16(c.At + 25334u, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < -640) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 4294966656u;
            }
            else
            {
                c.V0 = 4294966656u;
                c.At = 2147942400u;
                memory.WriteU16(c.At + 25334u, (ushort)c.V0);
            }
        }
        L_802BEAC0:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    /// <summary>
    /// Returns 1 in V0 only when the state at 2147942400+25350 is nonzero and bit 8 of the word at
    /// 2149384192+19772 is set, and then makes the changes below; otherwise it returns 0 and writes
    /// nothing outside its stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_BatFormFinished(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU16(c.V0 + 25350u);
        c.SP -= 24u;
        if (c.V0 == 0u)
        {
            memory.WriteU32((c.SP + 16u), c.RA);
        }
        else
        {
            memory.WriteU32((c.SP + 16u), c.RA);
            c.V0 = 2149384192u;
            c.V0 = memory.ReadU32(c.V0 + 19772u);
            c.V0 = c.V0 & 8u;
        }
        // V0 is 0 here both when the state is zero and when bit 8 is clear, so both cases return
        // 0.
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
        }
        else
        {
            // Sets the state to 10 and the animation to 202, writes 6, 33293 and two zeros to
            // fixed halfwords, and creates one object from the pointer at 2147942400-15432 with A1
            // = 2162732 and A2 = 0.
            c.A0 = 10u;
            c.RA = 2149351700u;
            SetDopplegangerStep_bo4(c, m);
            c.A0 = 202u;
            c.RA = 2149351708u;
            SetDopplegangerAnim_bo4(c, m);
            c.A1 = 2162688u;
            c.A1 |= 44u;
            c.V0 = 6u;
            c.At = 2149056512u;
            memory.WriteU16(c.At + 15118u, (ushort)c.V0);
            c.V0 = 33293u;
            c.A0 = 2147942400u;
            c.A0 = memory.ReadU32(c.A0 - 15432u);
            c.At = 2147942400u;
            memory.WriteU16(c.At + 25326u, (ushort)c.V0);
            c.At = 2149384192u;
            memory.WriteU16(c.At + 19926u, (ushort)0);
            c.At = 2149384192u;
            memory.WriteU16(c.At + 19928u, (ushort)0);
            c.A2 = 0u;
            c.RA = 2149351772u;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU32(c.V1 + 25316u);
            c.V0 = 1u;
            // Halves the word at 2147942400+25316 with an arithmetic shift, which rounds toward
            // minus infinity: -212992 becomes -106496 and -3 becomes -2.
            c.V1 = (uint)((int)c.V1 >> 1);
            c.At = 2147942400u;
            memory.WriteU32(c.At + 25316u, c.V1);
        }
        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Moves the signed halfword at 2147942400+25334 by 16 per call toward the signed low half of
    /// A0, stopping at the target instead of passing it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8011690C_bo4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 += 25334u;
        c.V0 = (uint)(short)memory.ReadU16(c.A1);
        c.A2 = c.A0;
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.V0;
        // Rising case: with a target of 120, 100 becomes 116, while 110 would become 126, which
        // passes the target, so 120 is stored. When no clamp is needed the method returns at once,
        // skipping the falling test.
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.SP -= 16u;
        }
        else
        {
            c.SP -= 16u;
            c.V0 = c.V1 + 16u;
            memory.WriteU16(c.A1, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.SP += 16u;
                return;
            }
            // Stores A2, the argument before sign extension; only its low 16 bits are written, and
            // they equal the target.
            memory.WriteU16(c.A1, (ushort)c.A2);
        }
        c.V0 = (uint)(short)memory.ReadU16(c.A1);
        c.V1 = c.V0;
        // Falling case, the mirror of the rising one: with a target of 120, 150 becomes 134, while
        // 130 would become 114, which is below the target, so 120 is stored.
        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 - 16u;
        }
        else
        {
            c.V0 = c.V1 - 16u;
            memory.WriteU16(c.A1, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                memory.WriteU16(c.A1, (ushort)c.A2);
            }
        }
        c.SP += 16u;
    }

    /// <summary>
    /// Returns 1 in V0 if bit 128 of the word at 2149384192+19772 is set and 0 otherwise; it writes
    /// no memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckWingSmashInput_bo4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = memory.ReadU32(c.V0 + 19772u);
        c.V0 = c.V0 & 128u;
        c.V0 = (0u < c.V0) ? 1u : 0u;
    }
}
