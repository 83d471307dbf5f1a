/*
 * Runs one step of a numbered state machine for the entity whose address arrives in A0, keeping
 * the state as a halfword at entity offset 44 and adding one as each stage finishes. Every call
 * prints the state through FntPrint, resets a few shared globals, then looks the state up in a
 * 13-entry address table and jumps to the matching block, while states of 13 or more go straight
 * to a shared tail. The setup stage gets a record index from a call, walks the linked record chain
 * and fills its first five nodes, storing four of their addresses at entity offsets 124, 132, 136
 * and 140. Later stages widen, step, slide and test those nodes until helper calls report them
 * finished. After most stages the tail uses a global counter to make periodic calls and spawn
 * small entities through RBO6_AllocEntity.
 */
using System;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    /// <summary>
    /// Expects A0 to hold the entity address. It is moved to S3 and used as the base for every
    /// entity field below, while V0 carries helper results from one step to the next.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801A4594_rbo6(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Helper calls receive the IMemory handle, while direct reads and writes in this method go
        // through the PSMemory cast.
        ZalriVel.Runtime.Memory.PSMemory ps_mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 40-byte frame. The five saved registers sit at SP+16 through SP+32 and are
        // reloaded from the same slots at block_27, so any new exit path has to pass through that
        // block.
        c.SP = c.SP - 40u;
        ps_mem.WriteU32(c.SP + 28u, c.S3);
        c.S3 = c.A0;
        ps_mem.WriteU32(c.SP + 32u, c.RA);
        ps_mem.WriteU32(c.SP + 24u, c.S2);
        ps_mem.WriteU32(c.SP + 20u, c.S1);
        ps_mem.WriteU32(c.SP + 16u, c.S0);
        // The print receives the state halfword as its second argument, so it shows the state as
        // it was before this call changes it.
        c.A1 = ps_mem.ReadU16(c.S3 + 44u);
        c.A0 = 2149187584u;
        c.A0 = c.A0 - 12472u;
        c.RA = 2149205444u;
        SoTN_main.FntPrint(c, m);
        // These globals are rewritten on every call. A stage that needs a different value has to
        // store it again within the same call, as block_17, block_20 and block_21 do for the words
        // at +12020, -14152 and +29696.
        c.V0 = 128u;
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12028u, c.V0);
        c.V0 = 1u;
        c.At = 2148073472u;
        ps_mem.WriteU32(c.At + 29696u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps_mem.ReadU32(c.V0 + 12076u);
        c.V1 = 1048576u;
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12020u, 0u);
        // Sets bit 20 (value 1048576) in the shared flags word and keeps its other bits. block_30
        // later tests the bits with values 1, 2 and 4 of this same word.
        c.V0 = c.V0 | c.V1;
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12076u, c.V0);
        c.V1 = ps_mem.ReadU16(c.S3 + 44u);
        c.At = 2147745792u;
        ps_mem.WriteU32(c.At - 14152u, 0u);
        // States 0 through 12 index the jump table. Any value of 13 or more skips every stage and
        // runs only the tail at block_31.
        c.V0 = (c.V1 < 13u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto block_31;
        }
        // Each table entry is a 4-byte address, so the state is scaled by 4. For state 3 the entry
        // is read 12 bytes past the table base.
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = ps_mem.ReadU32(c.At - 12456u);
        uint switch_case = c.V0;
        // The range tests only split the comparisons into groups, and each listed block address
        // leads to exactly one label.
        if (switch_case is <= 2149206596u and <= 2149206168u)
        {
            if (switch_case == 2149205548u) goto block_7;
            if (switch_case == 2149205752u) goto block_8;
            if (switch_case == 2149206168u) goto block_9;
        }
        else if (switch_case is <= 2149206596u and >= 2149206344u)
        {
            if (switch_case == 2149206344u) goto block_10;
            if (switch_case == 2149206464u) goto block_11;
            if (switch_case == 2149206596u) goto block_12;
        }
        else if (switch_case is <= 2149207300u and >= 2149206796u)
        {
            if (switch_case == 2149206796u) goto block_13;
            if (switch_case == 2149207108u) goto block_14;
            if (switch_case == 2149207300u) goto block_16;
        }
        else if (switch_case is <= 2149207400u and >= 2149207352u)
        {
            if (switch_case == 2149207352u) goto block_17;
            if (switch_case == 2149207400u) goto block_18;
        }
        else if (switch_case is >= 2149207448u)
        {
            if (switch_case == 2149207448u) goto block_20;
            if (switch_case == 2149207532u) goto block_21;
        }
        // An entry that matches none of the listed addresses is handed to the runtime dispatcher,
        // and the method returns as soon as that call does.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Setup stage. It initializes the entity from a fixed data address, then asks a function
        // pointer held in a global for a record index, passing 4 and 32.
        block_7:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1272u;
        c.RA = 2149205564u;
        RBO6_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 14408u);
        c.A1 = 32u;
        c.RA = 2149205588u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The shift pair sign-extends the low 16 bits of the result, so a halfword of 65535
        // becomes uint.MaxValue and matches the -1 test below.
        c.V0 = c.V0 << 16;
        c.A0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = uint.MaxValue;
        // A result of -1 means no record was given. The state is written back to 0 and the call
        // exits, so setup runs again on the next call.
        if (c.A0 != c.V0) goto block_25;
        c.V0 = c.A0 << 1;
        ps_mem.WriteU16(c.S3 + 44u, 0);
        goto block_27;
        // Scales the index by 52 using shifts and adds: 2n+n = 3n, times 4 = 12n, plus n = 13n,
        // times 4 = 52n. An index of 3 gives 156.
        block_25:
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ps_mem.ReadU32(c.S3 + 52u);
        c.V1 = 8388608u;
        // Stores both the index (offset 100) and the first record's address (offset 124). Every
        // later stage reaches the nodes through offset 124 and their links.
        ps_mem.WriteU32(c.S3 + 100u, c.A0);
        ps_mem.WriteU32(c.S3 + 124u, c.S0);
        // Sets bit 23 (value 8388608) in the entity's flags word at offset 52 and keeps its other
        // bits.
        c.V0 = c.V0 | c.V1;
        ps_mem.WriteU32(c.S3 + 52u, c.V0);
        // The first word of each node links to the next. The loop writes 8 into offset 50 of every
        // node until a zero link ends the chain, and polls interrupts on each pass.
        if (c.S0 == 0u) goto block_30;
        c.V0 = 8u;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.S0 = ps_mem.ReadU32(c.S0);
        } while (c.S0 != 0u);
        // Chooses a value for the global at +12020 from the shared flags word, in priority order:
        // bit value 2 gives 4, otherwise bit value 4 gives 2, otherwise bit value 1 gives 8. If
        // none of these bits is set, the 0 written on entry stays.
        block_30:
        c.V1 = 2147942400u;
        c.V1 = ps_mem.ReadU32(c.V1 + 12076u);
        c.V0 = c.V1 & 2u;
        if (c.V0 != 0u) goto block_32;
        c.V0 = 4u;
        c.V0 = c.V1 & 4u;
        if (c.V0 != 0u) goto block_34;
        c.V0 = 2u;
        c.V0 = c.V1 & 1u;
        if (c.V0 == 0u) goto block_36;
        c.V0 = 8u;
        goto block_37;
        block_32:
        c.V0 = 4u;
        goto block_37;
        block_34:
        c.V0 = 2u;
        goto block_37;
        // No tested bit is set, so the store at block_37 is skipped.
        block_36:
        c.V0 = 8u;
        goto block_8;
        block_37:
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12020u, c.V0);
        // Fills five nodes. Offsets +8/+32, +20/+44, +10/+22 and +34/+46 are mostly written as
        // equal pairs, and the word at +4 is copied to +16, +28 and +40. block_9, block_10 and
        // block_13 move these pairs together.
        block_8:
        c.V0 = 4u;
        c.T0 = 144u;
        c.A3 = 3u;
        // This block is also a table target in its own right, so it relies on offset 124 already
        // holding the pointer stored by the setup path.
        c.S0 = ps_mem.ReadU32(c.S3 + 124u);
        c.A2 = 8u;
        ps_mem.WriteU8(c.S0 + 7u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 6u, 0);
        ps_mem.WriteU8(c.S0 + 5u, 0);
        ps_mem.WriteU8(c.S0 + 4u, 0);
        // The word at +4 is read only after its bytes are set, so offsets 16, 28 and 40 receive it
        // with byte 7 = 4 and bytes 4 to 6 = 0.
        c.V1 = ps_mem.ReadU32(c.S0 + 4u);
        c.A0 = ps_mem.ReadU32(c.S0 + 4u);
        c.A1 = ps_mem.ReadU32(c.S0 + 4u);
        c.V0 = 26u;
        ps_mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 738u;
        ps_mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 63u;
        ps_mem.WriteU8(c.S0 + 48u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 192u;
        ps_mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 255u;
        ps_mem.WriteU8(c.S0 + 49u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 37u, (byte)c.V0);
        c.V0 = 128u;
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 55u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 80u;
        ps_mem.WriteU8(c.S0 + 36u, 0);
        ps_mem.WriteU8(c.S0 + 12u, 0);
        ps_mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
        ps_mem.WriteU32(c.S0 + 40u, c.A1);
        c.A1 = 256u;
        ps_mem.WriteU32(c.S0 + 28u, c.A0);
        c.A0 = 16u;
        ps_mem.WriteU32(c.S0 + 16u, c.V1);
        // Follows the link to the second node and records it at entity offset 132. Its pairs span
        // 0 to 256 and 16 to 240, and offset 38 gets 80.
        c.S0 = ps_mem.ReadU32(c.S0);
        c.V1 = 240u;
        ps_mem.WriteU32(c.S3 + 132u, c.S0);
        ps_mem.WriteU8(c.S0 + 7u, (byte)c.A3);
        ps_mem.WriteU16(c.S0 + 32u, 0);
        ps_mem.WriteU16(c.S0 + 8u, 0);
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A2);
        // The third node is recorded at offset 136. Its +8/+32 pair starts at 64, and block_13
        // later moves it up to 128.
        c.S0 = ps_mem.ReadU32(c.S0);
        c.V0 = 64u;
        ps_mem.WriteU32(c.S3 + 136u, c.S0);
        ps_mem.WriteU8(c.S0 + 7u, (byte)c.A3);
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 44u, 0);
        ps_mem.WriteU16(c.S0 + 20u, 0);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A2);
        // The fourth node has no entity slot of its own, so later stages reach it through the
        // third node's link. Its +8/+32 pair starts at 192, and block_13 moves it down to 128.
        c.S0 = ps_mem.ReadU32(c.S0);
        c.V0 = 192u;
        ps_mem.WriteU8(c.S0 + 7u, (byte)c.A3);
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A2);
        // The fifth node is stored at offset 140. It is the node that block_17 and block_18 work
        // on.
        c.S0 = ps_mem.ReadU32(c.S0);
        c.V0 = 511u;
        ps_mem.WriteU32(c.S3 + 140u, c.S0);
        ps_mem.WriteU8(c.S0 + 7u, (byte)c.A3);
        ps_mem.WriteU16(c.S0 + 32u, 0);
        ps_mem.WriteU16(c.S0 + 8u, 0);
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A2);
        // Setup is finished. The state advances and control falls into block_9 within the same
        // call.
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        // Widens the first node by 3 in each direction and raises its byte +4 by 8 on each call.
        block_9:
        c.S0 = ps_mem.ReadU32(c.S3 + 124u);
        c.S1 = ps_mem.ReadU8(c.S0 + 4u);
        c.V0 = ps_mem.ReadU16(c.S0 + 32u);
        c.A0 = ps_mem.ReadU16(c.S0 + 44u);
        c.V1 = ps_mem.ReadU16(c.S0 + 22u);
        c.A1 = ps_mem.ReadU16(c.S0 + 46u);
        c.V0 = c.V0 - 3u;
        c.A0 = c.A0 + 3u;
        c.V1 = c.V1 - 3u;
        c.A1 = c.A1 + 3u;
        c.S1 = c.S1 + 8u;
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        // Signed limit of 96. A byte of 88 becomes 96 and the stage repeats. A byte of 96 would
        // become 104, so it is clamped back to 96 and the state advances.
        c.V0 = ((int)c.S1 < 97) ? 1u : 0u;
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.A1);
        if (c.V0 != 0u) goto block_39;
        // Arms the 16-call timer at entity offset 128 that block_10 counts down, and calls the
        // function pointer stored in a global with 1583.
        c.V0 = 16u;
        ps_mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1583u;
        c.RA = 2149206284u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.S1 = 96u;
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        // Writes the byte to +4, +5 and +6, then reads the whole word back so offsets 16, 28 and
        // 40 get identical copies.
        block_39:
        c.V0 = c.S1;
        ps_mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 6u, (byte)c.V0);
        ps_mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        c.V0 = ps_mem.ReadU32(c.S0 + 4u);
        c.V1 = ps_mem.ReadU32(c.S0 + 4u);
        c.A0 = ps_mem.ReadU32(c.S0 + 4u);
        ps_mem.WriteU32(c.S0 + 16u, c.V0);
        ps_mem.WriteU32(c.S0 + 28u, c.V1);
        ps_mem.WriteU32(c.S0 + 40u, c.A0);
        goto block_31;
        // Counts the timer at offset 128 down by one per call. It widens the first node by 1 per
        // side only when the count it reads is odd, so a start of 16 gives 8 widenings over 16
        // calls.
        block_10:
        c.V0 = ps_mem.ReadU16(c.S3 + 128u);
        c.S0 = ps_mem.ReadU32(c.S3 + 124u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto block_38;
        c.V0 = ps_mem.ReadU16(c.S0 + 32u);
        c.A0 = ps_mem.ReadU16(c.S0 + 44u);
        c.V1 = ps_mem.ReadU16(c.S0 + 22u);
        c.A1 = ps_mem.ReadU16(c.S0 + 46u);
        c.V0 = c.V0 - 1u;
        c.A0 = c.A0 + 1u;
        c.V1 = c.V1 - 1u;
        c.A1 = c.A1 + 1u;
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 44u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 20u, (ushort)c.A0);
        ps_mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
        ps_mem.WriteU16(c.S0 + 46u, (ushort)c.A1);
        ps_mem.WriteU16(c.S0 + 34u, (ushort)c.A1);
        block_38:
        c.V0 = ps_mem.ReadU16(c.S3 + 128u);
        c.V0 = c.V0 - 1u;
        ps_mem.WriteU16(c.S3 + 128u, (ushort)c.V0);
        // Only the low 16 bits are tested, matching the halfword store. When they reach zero the
        // state advances through block_19.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto block_31;
        goto block_19;
        // Calls a fixed-address helper on the first node with 4. Only when it returns 0 does this
        // block set that node's offset 50 to 8 and advance the state.
        block_11:
        c.S0 = ps_mem.ReadU32(c.S3 + 124u);
        c.A1 = 4u;
        c.A0 = c.S0;
        c.RA = 2149206480u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149256452u);
        if (c.V0 != 0u) goto block_40;
        c.V0 = 8u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        // Steps the second node's bytes +4, +5 and +6 by 4, 3 and 2 on every pass, with no limit
        // here, then copies the word to offsets 16, 28 and 40.
        block_40:
        c.S0 = ps_mem.ReadU32(c.S3 + 132u);
        c.V0 = ps_mem.ReadU8(c.S0 + 4u);
        c.V1 = ps_mem.ReadU8(c.S0 + 6u);
        c.V0 = c.V0 + 4u;
        ps_mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V0 = ps_mem.ReadU8(c.S0 + 5u);
        c.V1 = c.V1 + 2u;
        ps_mem.WriteU8(c.S0 + 6u, (byte)c.V1);
        c.V0 = c.V0 + 3u;
        ps_mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        c.V1 = ps_mem.ReadU32(c.S0 + 4u);
        c.A0 = ps_mem.ReadU32(c.S0 + 4u);
        c.A1 = ps_mem.ReadU32(c.S0 + 4u);
        c.V0 = 4u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 1u;
        ps_mem.WriteU32(c.S0 + 16u, c.V1);
        ps_mem.WriteU32(c.S0 + 28u, c.A0);
        ps_mem.WriteU32(c.S0 + 40u, c.A1);
        c.At = 2149056512u;
        // Sets the counter at +2324 to 1, which enables block_31. The tail exits early while this
        // counter is 0.
        ps_mem.WriteU32(c.At + 2324u, c.V0);
        // Reached directly, or by falling out of block_11 so that both run in one call. Raises
        // byte +16 of the third and fourth nodes by 4 per call until it reaches 192, then advances
        // the state instead of adding.
        block_12:
        c.S0 = ps_mem.ReadU32(c.S3 + 136u);
        c.S1 = ps_mem.ReadU8(c.S0 + 16u);
        c.V0 = 49u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        // Example: 188 becomes 192 and the stage stays. On the next call 192 fails the test, is
        // kept unchanged, and the state moves on.
        c.V0 = ((int)c.S1 < 192) ? 1u : 0u;
        if (c.V0 != 0u) goto block_49;
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        goto block_50;
        block_49:
        c.S1 = c.S1 + 4u;
        block_50:
        c.V1 = c.S1;
        ps_mem.WriteU8(c.S0 + 16u, (byte)c.V1);
        ps_mem.WriteU8(c.S0 + 18u, (byte)c.V1);
        ps_mem.WriteU8(c.S0 + 17u, (byte)c.V1);
        c.V0 = ps_mem.ReadU32(c.S0 + 16u);
        ps_mem.WriteU32(c.S0 + 40u, c.V0);
        // Through the third node's link, the fourth node gets the same byte value and the same
        // offset 50 setting.
        c.S0 = ps_mem.ReadU32(c.S0);
        ps_mem.WriteU8(c.S0 + 16u, (byte)c.V1);
        ps_mem.WriteU8(c.S0 + 18u, (byte)c.V1);
        ps_mem.WriteU8(c.S0 + 17u, (byte)c.V1);
        c.V1 = ps_mem.ReadU32(c.S0 + 16u);
        c.V0 = 49u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        ps_mem.WriteU32(c.S0 + 40u, c.V1);
        c.V1 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = 5u;
        // The counter at +2324 can rise only when the state, after any advance above, is 5 and the
        // counter is below 4 (signed). The test of the word at -13928 limits the rise to calls
        // where that word's low four bits are zero.
        if (c.V1 != c.V0) goto block_31;
        c.V1 = 2149056512u;
        c.V1 = ps_mem.ReadU32(c.V1 + 2324u);
        c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
        if (c.V0 == 0u) goto block_31;
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 15u;
        // When those low bits are not zero, the incremented value is computed but never stored.
        if (c.V0 == 0u) goto block_55;
        c.V0 = c.V1 + 1u;
        goto block_31;
        block_55:
        c.V0 = c.V1 + 1u;
        c.At = 2149056512u;
        ps_mem.WriteU32(c.At + 2324u, c.V0);
        goto block_31;
        // S2 starts as 1 and is cleared whenever either node pair still has to move toward 128.
        // The state therefore advances only on the call where both pairs already sit at 128.
        block_13:
        c.S0 = ps_mem.ReadU32(c.S3 + 132u);
        c.V0 = ps_mem.ReadU8(c.S0 + 4u);
        c.V1 = 4u;
        // On the second node, byte +4 grows by 4 while under 160 and byte +5 grows by 3 while
        // under 128. Byte +6 grows by 2 while byte +5, read after its own step, is still under 48.
        c.V0 = (c.V0 < 160u) ? 1u : 0u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        if (c.V0 == 0u) goto block_61;
        c.V0 = ps_mem.ReadU8(c.S0 + 4u);
        c.V0 = c.V0 + 4u;
        ps_mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        block_61:
        c.V0 = ps_mem.ReadU8(c.S0 + 5u);
        c.V0 = (c.V0 < 128u) ? 1u : 0u;
        if (c.V0 == 0u) goto block_64;
        c.V0 = ps_mem.ReadU8(c.S0 + 5u);
        c.V0 = c.V0 + 3u;
        ps_mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        block_64:
        c.V0 = ps_mem.ReadU8(c.S0 + 5u);
        c.V0 = (c.V0 < 48u) ? 1u : 0u;
        c.S2 = 1u;
        if (c.V0 == 0u) goto block_67;
        c.V0 = ps_mem.ReadU8(c.S0 + 6u);
        c.V0 = c.V0 + 2u;
        ps_mem.WriteU8(c.S0 + 6u, (byte)c.V0);
        block_67:
        c.V0 = ps_mem.ReadU32(c.S0 + 4u);
        c.V1 = ps_mem.ReadU32(c.S0 + 4u);
        c.A0 = ps_mem.ReadU32(c.S0 + 4u);
        ps_mem.WriteU32(c.S0 + 16u, c.V0);
        ps_mem.WriteU32(c.S0 + 28u, c.V1);
        ps_mem.WriteU32(c.S0 + 40u, c.A0);
        // On the third node, byte +16 rises by 1 and is clamped at 255. The same value is then
        // written to the fourth node.
        c.S0 = ps_mem.ReadU32(c.S3 + 136u);
        c.S1 = ps_mem.ReadU8(c.S0 + 16u);
        c.A1 = 49u;
        c.S1 = c.S1 + 1u;
        c.V0 = ((int)c.S1 < 256) ? 1u : 0u;
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
        if (c.V0 != 0u) goto block_73;
        c.S1 = 255u;
        // Offset 8 is read signed. The third node's +8/+32 pair rises by 1 per call while below
        // 128, so from its starting 64 it takes 64 calls.
        block_73:
        c.V0 = unchecked((uint)(short)ps_mem.ReadU16(c.S0 + 8u));
        c.A0 = c.S1;
        ps_mem.WriteU8(c.S0 + 16u, (byte)c.A0);
        ps_mem.WriteU8(c.S0 + 18u, (byte)c.A0);
        ps_mem.WriteU8(c.S0 + 17u, (byte)c.A0);
        c.V1 = ps_mem.ReadU32(c.S0 + 16u);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        ps_mem.WriteU32(c.S0 + 40u, c.V1);
        if (c.V0 == 0u) goto block_75;
        c.V0 = ps_mem.ReadU16(c.S0 + 32u);
        c.S2 = 0u;
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        // The fourth node's pair falls by 1 per call while above 128, signed, mirroring the third
        // node.
        block_75:
        c.S0 = ps_mem.ReadU32(c.S0);
        ps_mem.WriteU8(c.S0 + 16u, (byte)c.A0);
        ps_mem.WriteU8(c.S0 + 18u, (byte)c.A0);
        ps_mem.WriteU8(c.S0 + 17u, (byte)c.A0);
        c.V1 = ps_mem.ReadU32(c.S0 + 16u);
        c.V0 = unchecked((uint)(short)ps_mem.ReadU16(c.S0 + 8u));
        ps_mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
        c.V0 = ((int)c.V0 < 129) ? 1u : 0u;
        ps_mem.WriteU32(c.S0 + 40u, c.V1);
        if (c.V0 != 0u) goto block_79;
        c.V0 = ps_mem.ReadU16(c.S0 + 32u);
        c.S2 = 0u;
        c.V0 = c.V0 - 1u;
        ps_mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        block_79:
        if (c.S2 != 0u) goto block_19;
        goto block_31;
        // Adds the results of func_801A4530 on the third and fourth nodes, each called with 2. The
        // stage ends only when the sum is 0.
        block_14:
        c.S0 = ps_mem.ReadU32(c.S3 + 136u);
        c.A1 = 2u;
        c.A0 = c.S0;
        c.RA = 2149207124u;
        func_801A4530(c, m);
        c.S2 = c.V0;
        c.S0 = ps_mem.ReadU32(c.S0);
        c.A1 = 2u;
        c.A0 = c.S0;
        c.RA = 2149207144u;
        func_801A4530(c, m);
        c.S2 = c.S2 + c.V0;
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25304u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 4136u;
        c.V1 = ps_mem.ReadU8(c.S0 + 4u);
        // Stores 128 minus half of the fourth node's byte +4 at +2336. A byte of 200 gives 128 -
        // 100 = 28, and block_31 passes this value as A1 when it is nonzero.
        c.V0 = 128u;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.At = 2149056512u;
        ps_mem.WriteU32(c.At + 2336u, c.V0);
        c.RA = 2149207196u;
        // A zero result from the allocation skips placement, but the S2 test still runs.
        RBO6_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto block_90;
        c.A0 = 50u;
        c.A1 = c.S0;
        c.RA = 2149207216u;
        // The new entity is passed with 50 to one fixed helper. A second helper's result, after
        // folding, is written at offset 2.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149219124u);
        c.RA = 2149207224u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149209276u);
        c.S1 = c.V0;
        // For inputs 0 to 255 this folds the value into 32 to 224. Values below 32 gain 96 (10
        // becomes 106), and values of 225 or more lose 128 (250 becomes 122). Offset 6 gets 240
        // and offset 48 is cleared.
        c.V0 = ((int)c.S1 < 32) ? 1u : 0u;
        if (c.V0 != 0u) goto block_82;
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        goto block_85;
        block_82:
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        c.S1 = c.S1 + 96u;
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        block_85:
        if (c.V0 != 0u) goto block_87;
        c.V0 = 240u;
        c.S1 = c.S1 - 128u;
        goto block_89;
        block_87:
        c.V0 = 240u;
        block_89:
        ps_mem.WriteU16(c.S0 + 2u, (ushort)c.S1);
        ps_mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 48u, 0);
        block_90:
        if (c.S2 != 0u) goto block_31;
        // Shared advance: several stages jump or fall here to add 1 to the state before the tail
        // runs.
        block_19:
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        goto block_31;
        // Picks 8192 when the signed halfword at +13274 is 128 or less, and 32768 otherwise. It
        // stores the choice at +2332, advances the state and falls into block_17.
        block_16:
        c.V0 = 2147942400u;
        c.V0 = unchecked((uint)(short)ps_mem.ReadU16(c.V0 + 13274u));
        c.V0 = ((int)c.V0 < 129) ? 1u : 0u;
        if (c.V0 == 0u) goto block_92;
        c.V0 = 8192u;
        goto block_94;
        block_92:
        c.V0 = 8192u;
        c.V0 = 32768u;
        block_94:
        c.At = 2149056512u;
        ps_mem.WriteU32(c.At + 2332u, c.V0);
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        // Copies the saved +2332 value into +12020 on every call, because the entry code zeroes
        // that word each time. It then sets the fifth node's offset 50 to 49 and calls
        // func_801A4530 on it with 4.
        block_17:
        c.V0 = 2149056512u;
        c.V0 = ps_mem.ReadU32(c.V0 + 2332u);
        c.A1 = 4u;
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12020u, c.V0);
        c.S0 = ps_mem.ReadU32(c.S3 + 140u);
        c.V0 = 49u;
        c.A0 = c.S0;
        ps_mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
        c.RA = 2149207392u;
        func_801A4530(c, m);
        goto block_97;
        // Clears the fifth node's offset 50 and calls the fixed-address helper on it with 8. The
        // result test in block_97 is shared with block_17.
        block_18:
        c.S0 = ps_mem.ReadU32(c.S3 + 140u);
        c.A1 = 8u;
        c.A0 = c.S0;
        ps_mem.WriteU16(c.A0 + 50u, 0);
        c.RA = 2149207420u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149256452u);
        // These stages exit without running the tail. A nonzero helper result repeats the stage on
        // the next call, while zero advances the state first.
        block_97:
        if (c.V0 != 0u) goto block_27;
        c.V0 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        goto block_27;
        // Sets -14152 to 1 and +29696 to 0, overriding the values written on entry. It stores 5 at
        // +30900 when the word at -14496 is below 1847 (unsigned) and 3 otherwise, so 1846 gives 5
        // and 1847 gives 3. It also writes 9 at -14540, clears +12384 and advances the state.
        block_20:
        c.V1 = 2147745792u;
        c.V1 = ps_mem.ReadU32(c.V1 - 14496u);
        c.V0 = 1u;
        c.At = 2147745792u;
        ps_mem.WriteU32(c.At - 14152u, c.V0);
        c.At = 2148073472u;
        ps_mem.WriteU32(c.At + 29696u, 0u);
        c.V1 = (c.V1 < 1847u) ? 1u : 0u;
        if (c.V1 == 0u) goto block_101;
        c.V0 = 5u;
        goto block_103;
        block_101:
        c.V0 = 5u;
        c.V0 = 3u;
        block_103:
        c.At = 2148073472u;
        ps_mem.WriteU32(c.At + 30900u, c.V0);
        c.V1 = ps_mem.ReadU16(c.S3 + 44u);
        c.V0 = 9u;
        c.At = 2147745792u;
        ps_mem.WriteU32(c.At - 14540u, c.V0);
        c.At = 2147942400u;
        ps_mem.WriteU32(c.At + 12384u, 0u);
        c.V1 = c.V1 + 1u;
        ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V1);
        // This last stage repeats the same two overrides on every call and never advances the
        // state further.
        block_21:
        c.V0 = 1u;
        c.At = 2147745792u;
        ps_mem.WriteU32(c.At - 14152u, c.V0);
        c.At = 2148073472u;
        ps_mem.WriteU32(c.At + 29696u, 0u);
        goto block_27;
        // Shared tail. It does nothing until the counter at +2324 is nonzero.
        block_31:
        c.V0 = 2149056512u;
        c.V0 = ps_mem.ReadU32(c.V0 + 2324u);
        if (c.V0 == 0u) goto block_27;
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 7u;
        // When the low three bits of the word at -13928 are zero, it calls a function pointer with
        // 1693. If +2336 is nonzero, it uses the pointer at -14248 with that value as A1 and A2 =
        // 0; otherwise it uses the pointer at -14372.
        if (c.V0 != 0u) goto block_106;
        c.A1 = 2149056512u;
        c.A1 = ps_mem.ReadU32(c.A1 + 2336u);
        if (c.A1 == 0u) goto block_110;
        c.A0 = 1693u;
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 14248u);
        c.A2 = 0u;
        c.RA = 2149207644u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto block_106;
        block_110:
        c.A0 = 1693u;
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 14372u);
        c.RA = 2149207672u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // When bit 0 of the same word is zero, it allocates another entity and places it with the
        // same folding as block_14. A failed allocation simply exits.
        block_106:
        c.V0 = 2147745792u;
        c.V0 = ps_mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) goto block_27;
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25304u;
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 4136u;
        c.RA = 2149207720u;
        RBO6_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto block_27;
        c.A0 = 50u;
        c.A1 = c.S0;
        c.RA = 2149207740u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149219124u);
        c.RA = 2149207748u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149209276u);
        c.S1 = c.V0;
        c.V0 = ((int)c.S1 < 32) ? 1u : 0u;
        if (c.V0 != 0u) goto block_118;
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        goto block_121;
        block_118:
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        c.S1 = c.S1 + 96u;
        c.V0 = ((int)c.S1 < 225) ? 1u : 0u;
        block_121:
        if (c.V0 != 0u) goto block_123;
        c.V0 = 240u;
        c.S1 = c.S1 - 128u;
        goto block_125;
        block_123:
        c.V0 = 240u;
        block_125:
        ps_mem.WriteU16(c.S0 + 2u, (ushort)c.S1);
        ps_mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        ps_mem.WriteU16(c.S0 + 48u, 0);
        // Exit path for every stage except an unmatched table entry. It reloads the saved
        // registers and releases the 40-byte frame.
        block_27:
        c.RA = ps_mem.ReadU32(c.SP + 32u);
        c.S3 = ps_mem.ReadU32(c.SP + 28u);
        c.S2 = ps_mem.ReadU32(c.SP + 24u);
        c.S1 = ps_mem.ReadU32(c.SP + 20u);
        c.S0 = ps_mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
