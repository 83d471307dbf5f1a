/*
 * Runs game entities from fixed memory tables through a CPU context: values pass in CpuContext
 * registers, and each routine saves the registers it changes in a frame below SP and restores them
 * before it leaves. EntityUnkId1B_bo4 reads its slot base from A0 and moves through numbered steps
 * held at +44, using globals and neighbouring 188-byte slots. Random_bo4 advances a shared seed.
 * The two entity loops walk 192 slots of 188 bytes and call each slot's code pointer at +40 with
 * the slot base in A0. These are the same +44 and +48 offsets that EntityUnkId1B_bo4 reads from
 * its A0. Update_bo4 and HitDetection_bo4 first run a WidescreenPatch pre-hook, which can stop the
 * recompiled body from running.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Recompiled EntityUnkId1B: steps the entity through its state table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId1B_bo4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Sets up a 40-byte frame and saves S0–S3 and RA into it. S2 holds the slot base for the
        // whole routine. The epilogue reloads these same offsets, so the two blocks must stay
        // matched.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // A step of 8 or more skips the whole switch and only runs the epilogue. A step from 0 to
        // 7 picks a 4-byte code address from the table at 2149253120+16776; for example, step 3
        // reads the word at +16788.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = (c.V1 < 8u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 16776u);
            bool nextStep = false;
            // The switch compares the loaded address against the known case targets. nextStep
            // decides whether the shared tail below adds one to the step.
            switch (c.V0)
            {
                // Stores 8192 or 32768 into global word +12020, chosen by comparing the signed
                // halfword at +13274 with 128. It then stores 24 into +12028 and calls
                // InitializeEntity_bo4 with A0 pointing into the table at 2149056512+1112.
                case 2149279300u:
                    c.V0 = 2147942400u;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
                    c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 8192u;
                    }
                    else
                    {
                        c.V0 = 32768u;
                    }
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1112u;
                    c.V0 = 24u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                    // RA is loaded with the address that follows the call, so a callee that saves
                    // RA sees the value it expects; control still comes back through the C# call.
                    c.RA = 2149279364u;
                    InitializeEntity_bo4(c, m);
                    // The +48 value is read before +86 and +132 are cleared. Only a slot whose +48
                    // is zero spawns children here. Every child is given a nonzero +48, so a child
                    // that runs this case spawns nothing.
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    mem.WriteU16(c.S2 + 86u, 0);
                    mem.WriteU8(c.S2 + 132u, 0);
                    if (c.V0 == 0u)
                    {
                        c.S1 = c.S2 + 188u;
                        c.V0 = mem.ReadU16(c.S2 + 48u);
                        c.S0 = 1u;
                        // S3 has not been set in this routine, so this adds the caller's S3 value
                        // to +48.
                        c.V0 = c.V0 + c.S3;
                        mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                        // Runs for S0 = 1, 2 and 3, filling the slots at S2+188, +376 and +564 and
                        // tagging their +48 with 1, 2 and 3. S1 ends on the last slot it filled,
                        // which is why 188 is added after the loop.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 27u;
                            c.A1 = c.S1;
                            c.RA = 2149279412u;
                            CreateEntityFromCurrentEntity_bo4(c, m);
                            mem.WriteU16(c.S1 + 48u, (ushort)c.S0);
                            c.S0 = c.S0 + 1u;
                            c.V0 = ((int)c.S0 < 4) ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            c.S1 = c.S1 + 188u;
                        }
                        c.S1 = c.S1 + 188u;
                        c.S0 = 0u;
                        // Fills four more slots starting at S2+752 and tags them 256 to 259. Bit
                        // 256 marks this second group, and the low byte (0 to 3) gives the
                        // position inside it.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 27u;
                            c.A1 = c.S1;
                            c.RA = 2149279448u;
                            CreateEntityFromCurrentEntity_bo4(c, m);
                            c.V0 = c.S0 + 256u;
                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                            c.S0 = c.S0 + 1u;
                            c.V0 = ((int)c.S0 < 4) ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            c.S1 = c.S1 + 188u;
                        }
                        c.S1 = c.S1 + 188u;
                    }
                    // +6 becomes 104 minus the global halfword at +12434, cut to 16 bits; for
                    // example, 104 − 40 = 64.
                    c.V0 = 104u;
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU16(c.A0 + 12434u);
                    c.V1 = mem.ReadU16(c.S2 + 48u);
                    c.V0 = c.V0 - c.A0;
                    c.V1 = c.V1 & 256u;
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V1 = 2147942400u;
                    // +2 becomes 16 or 496, chosen by bit 256 of +48, minus the halfword at
                    // +12430. With 100 there, the result is 396 when the bit is set, or 65452
                    // (−84) when it is clear.
                    if ((mem.ReadU16(c.S2 + 48u) & 256u) == 0u)
                    {
                        c.V1 = mem.ReadU16(c.V1 + 12430u);
                        c.V0 = 16u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.V1 + 12430u);
                        c.V0 = 496u;
                    }
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                    break;
                // Only a slot whose +48 is zero checks global +12028. If that value is below 9 as
                // a signed number, the slot resets +12020 to 0 and +12028 to 4 and sets its own
                // byte +132. Any slot whose +132 is nonzero jumps straight to step 2 instead of
                // using nextStep.
                case 2149279544u:
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 12028u;
                        c.V0 = mem.ReadU32(c.V1);
                        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 4u;
                            c.At = 2147942400u;
                            mem.WriteU32(c.At + 12020u, 0u);
                            mem.WriteU32(c.V1, c.V0);
                            c.V0 = 1u;
                            mem.WriteU8(c.S2 + 132u, (byte)c.V0);
                        }
                        else
                        {
                            c.V0 = 4u;
                        }
                    }
                    c.V0 = mem.ReadU8(c.S2 + 132u);
                    if (c.V0 != 0u)
                    {
                        mem.WriteU16(c.S2 + 44u, 2);
                    }
                    c.V0 = 2u;
                    break;
                // Resets the two globals and calls AnimateEntity_bo4 with A0 = 2149056512+1640 and
                // A1 = the slot. A nonzero result in V0 keeps the step unchanged. Zero stores
                // 262144 into +12 and moves to the next step.
                case 2149279632u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1640u;
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, 0u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                    c.A1 = c.S2;
                    c.RA = 2149279668u;
                    AnimateEntity_bo4(c, m);
                    c.V1 = 262144u;
                    if (c.V0 != 0u) break;
                    mem.WriteU32(c.S2 + 12u, c.V1);
                    nextStep = true;
                    break;
                // +12 has 8192 added only after MoveEntity_bo4 runs, so the change takes effect on
                // the next call. The limit is the signed +12434 + 96 + 16×(3 − low byte of +48);
                // for example, a low byte of 1 with +12434 at 0 gives 128. While +6 stays at or
                // below the limit, the step does not change.
                case 2149279688u:
                    c.V0 = 24u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, 0u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12028u, c.V0);
                    c.RA = 2149279716u;
                    MoveEntity_bo4(c, m);
                    c.V0 = mem.ReadU32(c.S2 + 12u);
                    c.S0 = mem.ReadU8(c.S2 + 48u);
                    c.V0 = c.V0 + 8192u;
                    mem.WriteU32(c.S2 + 12u, c.V0);
                    c.V0 = 3u;
                    c.S1 = c.V0 - c.S0;
                    c.A0 = c.S1 << 4;
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                    c.V1 = c.V1 + 96u;
                    c.V1 = c.A0 + c.V1;
                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 4u;
                        break;
                    }
                    // Once +6 is past the limit, a low byte other than 4 sets byte +320, which is
                    // byte +132 of the slot 188 bytes later, the same byte the wait case checks.
                    // +6 is then clamped to the limit.
                    c.V0 = 4u;
                    c.A0 = 222u;
                    if (c.S0 != c.V0)
                    {
                        c.V0 = 1u;
                        mem.WriteU8(c.S2 + 320u, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.V0 = c.V0 & 256u;
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
                    // When bit 256 is clear, this calls the pointer at 2147745792−14372 with A0 =
                    // 1616, and the column base becomes 192. Otherwise the base stays 222.
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1616u;
                        c.RA = 2149279832u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 192u;
                    }
                    // Copies two halfwords into the array whose address is the word at +12420, at
                    // byte offset (base + 32×(3−S0))×2. The sources are +1648 and +1650 of table
                    // 2149056512, offset by 4×(7−S0). For example, S0 = 1 with bit 256 clear
                    // writes at offset 512 from entries +1672 and +1674.
                    c.V0 = c.S1 << 5;
                    c.A0 = c.A0 + c.V0;
                    c.A1 = c.A0 << 1;
                    c.V1 = 7u;
                    c.V1 = c.V1 - c.S0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 12420u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.A0 = mem.ReadU16(c.At + 1648u);
                    c.V0 = c.A1 + c.V0;
                    mem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 12420u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU16(c.At + 1650u);
                    c.A1 = c.A1 + c.V0;
                    mem.WriteU16(c.A1 + 2u, (ushort)c.V1);
                    // +12 is cleared before the step moves on.
                    mem.WriteU32(c.S2 + 12u, 0u);
                    nextStep = true;
                    break;
                // Waits until bit value 4 of the word at 2149056512+1440 is set, then moves on.
                case 2149279928u:
                    c.V0 = 2149056512u;
                    c.V0 = mem.ReadU32(c.V0 + 1440u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u) nextStep = true;
                    break;
                // Uses the same destination formula as the clamp case, but picks the source entry
                // by 3−S0 instead of 7−S0. For example, S0 = 1 with bit 256 set writes at offset
                // (222+64)×2 = 572 from +1656 and +1658.
                case 2149279960u:
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.S0 = c.V0 & 255u;
                    c.V0 = c.V0 & 256u;
                    c.A0 = (c.V0 == 0u) ? 192u : 222u;
                    c.V1 = 3u;
                    c.V1 = c.V1 - c.S0;
                    c.V0 = c.V1 << 5;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 1;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 12420u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.A1 = mem.ReadU16(c.At + 1648u);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.V0, (ushort)c.A1);
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 12420u);
                    c.At = 2149056512u;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU16(c.At + 1650u);
                    c.A0 = c.A0 + c.V0;
                    mem.WriteU16(c.A0 + 2u, (ushort)c.V1);
                    nextStep = true;
                    break;
                // Sets +8 to 32768 or −32768 by bit 256 and moves the slot. The step advances once
                // the signed +12430 + signed +2 + 32 falls outside 0 to 576. The unsigned compare
                // also catches negative sums; for example, a sum of −40 gives −8, which reads as a
                // huge unsigned value and advances the step.
                case 2149280072u:
                    c.V0 = mem.ReadU16(c.S2 + 48u);
                    c.V0 = c.V0 & 256u;
                    c.V0 = (c.V0 != 0u) ? 32768u : 4294934528u;
                    mem.WriteU32(c.S2 + 8u, c.V0);
                    c.RA = 2149280104u;
                    MoveEntity_bo4(c, m);
                    c.V0 = 2147942400u;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 32u;
                    c.V0 = (c.V0 < 577u) ? 1u : 0u;
                    if (c.V0 == 0u) nextStep = true;
                    break;
                // The last step does nothing, so the slot stays here on every later call.
                case 2149280156u:
                    break;
                // Any other target address is passed to Dispatcher.Call, and this method returns
                // straight after it.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // The step is a 16-bit field, so the increment wraps at 65536.
            if (nextStep)
            {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Multiplies the seed word at 2148073472+30904 by 257 and then by 65537 (0x01010101 in total),
    /// adds 1, stores the result back and returns its top byte (0 to 255) in V0. A seed of 0
    /// becomes 1 and returns 0; a seed of 1 becomes 16843010 and returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_bo4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        mem.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// Runs the widescreen pre-hook, then the recompiled Update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_bo4(CpuContext c, IMemory m)
    {
        // When the pre-hook returns false, the recompiled body does not run at all.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_bo4_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_bo4_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        c.A0 = 0u;
        c.A2 = 2149384192u;
        c.A2 = c.A2 + 19960u;
        c.A1 = 65535u;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S1);
        mem.WriteU32(c.SP + 24u, c.S0);
        // Counts down 32 halfwords at 2149384192+19960. Adding 65535 is −1 modulo 2^16, and a
        // counter that is already zero is left alone. Shifting A0 left by 16 and then right by 15
        // gives the byte offset 2×A0 with its sign kept.
        c.V0 = c.A0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1, (ushort)c.V0);
            }
            c.V0 = c.A0 + 1u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.V0 = c.A0 << 16;
        }
        // When the word at +29712 is nonzero, it is decremented. On the pass where it reaches 0,
        // the pointer at 2147745792−14412 is called with A0 = the word at +29716. A zero word is
        // never written.
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712u;
        c.V0 = mem.ReadU32(c.V1);
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.V1, c.V0);
            if (c.V0 == 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 2149280400u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // Slots run from 2147967704 up to 2148003800 in steps of 188, which is 192 slots. S0 sits
        // 72 bytes past S1, so S0−32 is the pointer at +40, S0−28 is the step at +44 and S0−20 is
        // the flag word at +52.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (c.S1 < c.V0) ? 1u : 0u;
        c.S0 = c.S1 + 72u;
        if (c.V0 != 0u)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u)
                {
                    bool destroy = false;
                    bool skip = false;
                    c.V0 = mem.ReadU16(c.S0 - 28u);
                    // A slot whose step is zero skips every check below and always gets its update
                    // call.
                    if (c.V0 != 0u)
                    {
                        c.A1 = mem.ReadU32(c.S0 - 20u);
                        bool inRange = true;
                        // When the sign bit of the flags is set, the slot must lie inside screen
                        // bounds. With 0x40000000 set, +2 must be in −64 to 320 and +6 in −64 to
                        // 288 (add, mask, then an unsigned compare); otherwise the ranges are −128
                        // to 384 and −128 to 352. A slot outside these bounds is destroyed.
                        if ((int)c.A1 < 0)
                        {
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = mem.ReadU16(c.S0 - 70u);
                            c.V1 = mem.ReadU16(c.S0 - 66u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (c.V0 < 385u) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 64u;
                                    inRange = false;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 353u) ? 1u : 0u;
                                    inRange = c.V0 != 0u;
                                    c.V0 = 33554432u;
                                }
                            }
                            else
                            {
                                c.V0 = c.A0 + 128u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (c.V0 < 513u) ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.V1 + 128u;
                                    inRange = false;
                                }
                                else
                                {
                                    c.V0 = c.V1 + 128u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 481u) ? 1u : 0u;
                                    inRange = c.V0 != 0u;
                                    c.V0 = 33554432u;
                                }
                            }
                        }
                        else
                        {
                            c.V0 = 33554432u;
                        }
                        destroy = !inRange;
                        if (inRange)
                        {
                            // With flag 0x2000000, the slot is destroyed when the sign-extended +6
                            // plus +12434 exceeds (halfword +12456 × 256) + 128 cut to 16 bits;
                            // for example, a value of 1 gives a limit of 384.
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 - 66u);
                                c.A0 = 2147942400u;
                                c.A0 = mem.ReadU16(c.A0 + 12434u);
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU16(c.V1 + 12456u);
                                c.V0 = c.V0 + c.A0;
                                c.V1 = c.V1 << 8;
                                c.V1 = c.V1 + 128u;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = c.V1 << 16;
                                c.V1 = (uint)((int)c.V1 >> 16);
                                c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                destroy = c.V1 != 0u;
                            }
                            c.V0 = c.A1 & 15u;
                        }
                        if (!destroy)
                        {
                            // While the low 4 bits of the flags are nonzero, each pass writes a
                            // halfword to +22 from table 2149056512+1712. The entry index is
                            // ((byte +73)×2 + flag bit 0)×2, so byte 3 with bit 0 set gives offset
                            // 14. Decrementing the whole word never borrows past that nibble,
                            // because the nibble is nonzero. When it reaches zero, +106 moves into
                            // +22 and +106 is cleared.
                            c.V1 = c.A1 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 1712u);
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                if (c.V1 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, 0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                            // Flag 0x20000000 without 0x10000000 applies the 64-margin bounds
                            // again, but a slot outside them only misses this update and is not
                            // destroyed.
                            c.V0 = 536870912u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 268435456u;
                            }
                            else
                            {
                                c.V0 = 268435456u;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 - 70u);
                                    c.V0 = c.V0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 385u) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        skip = true;
                                    }
                                    else
                                    {
                                        c.V0 = mem.ReadU16(c.S0 - 66u);
                                        c.V0 = c.V0 + 64u;
                                        c.V0 = c.V0 & 65535u;
                                        c.V0 = (c.V0 < 353u) ? 1u : 0u;
                                        if (c.V0 == 0u) skip = true;
                                    }
                                }
                            }
                            if (!skip)
                            {
                                // A nonzero signed halfword at +88 is decremented, and it blocks
                                // the update unless flag 0x100000 is set.
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16u);
                                c.V1 = c.V0;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = c.V1 - 1u;
                                    mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
                                    c.V0 = 1048576u;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0u) skip = true;
                                }
                            }
                            if (!skip)
                            {
                                // While the word at +29692 is nonzero, a slot with neither 0x2000
                                // nor 0x100 set runs only if it has 0x200 and the low two bits of
                                // the word at 2147745792−14140 are zero.
                                c.V0 = 2148073472u;
                                c.V0 = mem.ReadU32(c.V0 + 29692u);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.A1 & 8448u;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 8448u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.A1 & 512u;
                                    }
                                    else
                                    {
                                        c.V0 = c.A1 & 512u;
                                        if (c.V0 == 0u)
                                        {
                                            skip = true;
                                        }
                                        else
                                        {
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32(c.V0 - 14140u);
                                            c.V0 = c.V0 & 3u;
                                            if (c.V0 != 0u) skip = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A destroyed slot is passed in A0 to the fixed target 2149293524. Its update
                    // is not called, and +68 and +72 are not cleared.
                    if (destroy)
                    {
                        c.A0 = c.S1;
                        c.RA = 2149280656u;
                        Dispatcher.Call(c, m, 2149293524u);
                    }
                    else if (!skip)
                    {
                        // The slot base is stored at global 2147942400−15432 before the update
                        // runs. After the update returns, halfword +68 and byte +72 are cleared.
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149280944u;
                        Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4u, 0);
                        mem.WriteU8(c.S0, 0);
                    }
                }
                c.S1 = c.S1 + 188u;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Entity tick loop: advances animation timers and dispatches the update of each entity flagged for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_bo4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (c.S1 < c.V0) ? 1u : 0u;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 16u, c.S0);
        if (c.V0 != 0u)
        {
            // S2 holds the same halfword table at 2149056512+1712 that Update_bo4_Impl reaches
            // through At.
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 1712u;
            c.S0 = c.S1 + 72u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u)
                {
                    bool skip = false;
                    // A step of zero always runs the update. Any other step needs flag 0x10000,
                    // and without it the slot is skipped.
                    c.V0 = mem.ReadU16(c.S0 - 28u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 65536u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V1 = mem.ReadU32(c.S0 - 20u);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V1 & 15u;
                            skip = true;
                        }
                        else
                        {
                            c.V0 = c.V1 & 15u;
                            if (c.V0 != 0u)
                            {
                                // Bit 0 is taken from the low halfword of the +52 flag word, which
                                // is the same bit that Update_bo4_Impl masks from the full word.
                                c.V0 = mem.ReadU8(c.S0 + 1u);
                                c.V1 = mem.ReadU16(c.S0 - 20u);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = mem.ReadU32(c.S0 - 20u);
                                c.V0 = mem.ReadU16(c.V0);
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20u, c.V1);
                                c.V1 = c.V1 & 15u;
                                mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                if (c.V1 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 34u);
                                    mem.WriteU16(c.S0 + 34u, 0);
                                    mem.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                }
                            }
                        }
                    }
                    if (!skip)
                    {
                        // Uses the same call sequence as Update_bo4_Impl: it stores the current
                        // slot at 2147942400−15432, calls +40 with A0 = the slot, then clears +68
                        // and +72.
                        c.V0 = mem.ReadU32(c.S0 - 32u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At - 15432u, c.S1);
                        c.A0 = c.S1;
                        c.RA = 2149281204u;
                        Dispatcher.Call(c, m, c.V0);
                        mem.WriteU16(c.S0 - 4u, 0);
                        mem.WriteU8(c.S0, 0);
                    }
                }
                c.S1 = c.S1 + 188u;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the widescreen pre-hook, then the recompiled HitDetection.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_bo4(CpuContext c, IMemory m)
    {
        // As with Update_bo4, a false result from the pre-hook skips HitDetection_bo4_Impl.
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_bo4_Impl(c, m);
    }
}
