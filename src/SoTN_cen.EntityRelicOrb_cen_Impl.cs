/*
 * Runs one step of an entity's state machine, where the halfword at entity+44 picks a handler
 * through a table of code addresses in emulated memory. Addresses that match jump to local
 * handlers, and any other address goes to Dispatcher.Call. Handlers locate a chain of 52-byte
 * linked records through the index stored at entity+100 and set up or move them. They also draw
 * text into a 3072-byte buffer with BlitChar_cen, send it on with LoadTPage, and count phase steps
 * in +124 or +134 before raising the state. A shared tail runs while the state is below 2: it
 * blinks the entity and lights a free record every five calls. For every state, each lit record
 * then fades over 17 calls. Handlers reached after Label_2ABC address the entity through S0, and
 * the earlier ones through S1.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_cen
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_cen_Impl(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless the supplied memory is a PSMemory.
        PSMemory memory = (PSMemory)m;
        // Reserves an 80-byte frame, with the subtraction wrapped to 32 bits. Slots 48–72 hold
        // saved S0–S5 and RA. SP+32..38 is scratch for a four-halfword block, SP+40 is the text
        // cursor, and SP+16..24 carry extra LoadTPage arguments.
        c.SP = (uint)(((ulong)c.SP - 80UL) & 4294967295UL);
        memory.WriteU32(c.SP + 52u, c.S1);
        // S1 keeps the entity address for the handlers before Label_2ABC and for the shared tail.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 72u, c.RA);
        memory.WriteU32(c.SP + 68u, c.S5);
        memory.WriteU32(c.SP + 64u, c.S4);
        memory.WriteU32(c.SP + 60u, c.S3);
        memory.WriteU32(c.SP + 56u, c.S2);
        memory.WriteU32(c.SP + 48u, c.S0);
        // V0 is the entity's +48 halfword and V1 is the state word at +44.
        c.V0 = memory.ReadU16(c.S1 + 48u);
        c.V1 = memory.ReadU16(c.S1 + 44u);
        if (c.V1 == 0)
        {
            // S4 keeps only the low 15 bits of +48 and indexes a byte table and a table of 16-byte
            // records later on. For example, +48 = 0x8003 gives S4 = 3.
            c.S4 = c.V0 & 32767;
        }
        else
        {
            c.S4 = c.V0 & 32767;
            // For states 1 to 4, a nonzero byte at +72 forces the state to 5. V1 is then reloaded
            // so the dispatch below uses 5.
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                // States 5 and above skip the +72 check and go straight to the range test.
                goto Label_0260;
            }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            c.V0 = memory.ReadU8(c.S1 + 72u);
            if (c.V0 == 0)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                memory.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
                c.V1 = memory.ReadU16(c.S1 + 44u);
            }
        }
        // Only states below 10 go through the address table; larger states fall to the shared tail
        // at Label_23B0.
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        Label_0260:
        if (c.V0 == 0)
        {
            // Out-of-range states never read the table.
            c.V0 = c.V1 << 2;
            goto Label_23B0;
        }
        c.V0 = c.V1 << 2;
        // The table entry sits at 2149122048 + state×4 − 10872, four bytes per state. State 3, for
        // example, reads the word 12 bytes past the table's start.
        c.At = 2149122048u + c.V0;
        c.V0 = memory.ReadU32(c.At - 10872u);
        // A matched address jumps to its local handler. Any other value is handed to
        // Dispatcher.Call with the current registers, and this method returns as soon as that call
        // does.
        switch (c.V0)
        {
            case 2149150644u: goto Label_1C04;
            case 2149152028u: goto Label_0DDC;
            case 2149151652u: goto Label_0A30;
            case 2149151108u: goto Label_2430;
            case 2149154828u: goto Label_39F4;
            case 2149152404u: goto Label_2EC0;
            case 2149154352u: goto Label_324C;
            case 2149153648u: goto Label_2ABC;
            case 2149151852u: goto Label_0C4C;
            case 2149153876u: goto Label_2F2C;
            case 2149151204u: goto Label_2480;
            case 2149152756u: goto Label_23B0;
            case 2149154568u: goto Label_38C0;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Label_1C04 tests bit 0 of a byte table indexed by S4. If the bit is set, the entity is
        // destroyed at once and nothing else is set up.
        Label_1C04:
        c.V0 = c.S4 & 65535;
        c.At = 2148073472u + c.V0;
        c.V0 = memory.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            goto Label_2C90;
        }
        // InitializeEntity_cen gets a fixed A0. S0 then serves as the slot counter for the scan
        // below.
        c.A0 = 2149056512u + 1040u;
        c.S0 = 0u;
        c.RA = 2149150692u;
        InitializeEntity_cen(c, m);
        // S5 is the base of 31 halfword slots. A zero slot counts as free, and a claimed slot
        // holds 16.
        c.S5 = 2149187584u - 11220u;
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Shifting left 16 and arithmetic-right 15 gives twice the sign-extended S0, which is
            // the byte offset of that slot. S0 = 5, for example, reads the halfword at S5+10.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = memory.ReadU16(c.V0);
            // The first zero slot ends the search with S0 still pointing at it.
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1u;
                goto Label_1D00;
            }
            c.V0 = c.S0 + 1u;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The scan stops after slot 30. S0 = 31 therefore means every slot was taken.
            c.V0 = ((int)c.V0 < (int)31) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        Label_1D00:
        c.V0 = c.S0 << 16;
        // S3 is the sign-extended slot index. A value of 31 means no slot was found.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.S3 < (int)31) ? 1u : 0u;
        if (c.V0 == 0)
        {
            // With no free slot, the state word is cleared and the method exits through the S1
            // epilogue without touching any records.
            c.A0 = 4u;
        }
        else
        {
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Calls a function pointer read from memory with A0 = 4 and A1 = 7. The low 16 bits of
            // its result are used as a record index, and −1 is handled as failure.
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            c.RA = 2149150792u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extending the result makes 0xFFFF compare equal to 4294967295, which is −1.
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S2 != c.V0)
            {
                c.V1 = 8388608u;
                goto Label_1DEC;
            }
            c.V1 = 8388608u;
        }
        // A failed call also clears the state and exits.
        memory.WriteU16(c.S1 + 44u, (ushort)(0u & 0xFFFF));
        goto Label_2B13;
        // Label_1DEC stores the record index at +100 and the slot index at +140, and sets bit
        // 0x800000 in the +52 flag word.
        Label_1DEC:
        c.V0 = memory.ReadU32(c.S1 + 52u);
        memory.WriteU32(c.S1 + 100u, c.S2);
        memory.WriteU16(c.S1 + 140u, (ushort)(c.S0 & 0xFFFF));
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 52u, c.V0);
        // Claims slot S3 by writing 16 into it. Label_2430 rewrites this same slot through +140 on
        // every call.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16u;
        memory.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
        c.V1 = 2147745792u;
        // Reads the 16-byte record for S4 from the table whose pointer lies at 2147745792−14256.
        // Its halfwords at +8 and +10 go, together with the slot index, to another function
        // pointer.
        c.V1 = memory.ReadU32(c.V1 - 14256u);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = memory.ReadU16(c.V0 + 8u);
        c.A1 = memory.ReadU16(c.V0 + 10u);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14292u);
        c.A2 = c.S3;
        c.RA = 2149150900u;
        Dispatcher.Call(c, m, c.V0);
        // Computes the index times 52: 2x+x = 3x, shifted to 12x, plus x gives 13x, shifted to
        // 52x. Index 2, for example, lands 104 bytes past the base. The same sequence recurs in
        // the later handlers.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        // Walks the chain from the head. The head gets the full setup and +50 = 6, later records
        // get only +50 = 8, and every record gets +38 = 126.
        if (c.A2 == 0)
        {
            c.A3 = 0u;
        }
        else
        {
            c.A3 = 0u;
            c.T3 = 8u;
            c.T2 = 26u;
            // These values come from the slot index. For slot 9: T1 = 473, S0&7 = 1 gives T0 = 17
            // and A1 = 31, and S0&24 = 8 shifted to 16 gives A0 = 145 and V1 = 159.
            c.T1 = c.S0 + 464u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1u;
            c.A1 = c.V0 | 15u;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0)
                {
                    c.V0 = 6u;
                }
                else
                {
                    c.V0 = 6u;
                    // The value 8 in +50 is what the spawn scan in the shared tail treats as a
                    // free record.
                    memory.WriteU16(c.A2 + 50u, (ushort)(c.T3 & 0xFFFF));
                    goto Label_1FE4;
                }
                memory.WriteU16(c.A2 + 26u, (ushort)(c.T2 & 0xFFFF));
                memory.WriteU16(c.A2 + 14u, (ushort)(c.T1 & 0xFFFF));
                memory.WriteU8(c.A2 + 36u, (byte)(c.T0 & 0xFF));
                memory.WriteU8(c.A2 + 12u, (byte)(c.T0 & 0xFF));
                memory.WriteU8(c.A2 + 48u, (byte)(c.A1 & 0xFF));
                memory.WriteU8(c.A2 + 24u, (byte)(c.A1 & 0xFF));
                memory.WriteU8(c.A2 + 25u, (byte)(c.A0 & 0xFF));
                memory.WriteU8(c.A2 + 13u, (byte)(c.A0 & 0xFF));
                memory.WriteU8(c.A2 + 49u, (byte)(c.V1 & 0xFF));
                memory.WriteU8(c.A2 + 37u, (byte)(c.V1 & 0xFF));
                memory.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 0xFFFF));
                Label_1FE4:
                c.V0 = 126u;
                memory.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 0xFFFF));
                // The first word of each record links to the next one, and zero ends the chain.
                c.A2 = memory.ReadU32(c.A2);
                if (c.A2 == 0)
                {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
        }
        // Seeds the entity: +4 gets 0x8000 (the low half of 0xFFFF8000), +12 gets 16384, +144
        // becomes a countdown of 64, and +148 a step of −512 (0xFFFFFE00).
        c.V0 = 4294934528u;
        memory.WriteU16(c.S1 + 4u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 16384u;
        memory.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 64u;
        memory.WriteU16(c.S1 + 144u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 4294966784u;
        memory.WriteU32(c.S1 + 148u, c.V0);
        goto Label_23B0;
        // Label_2430 adds the +148 step to +12 on every call. When the +144 countdown reaches
        // zero, it reloads 64 and negates the step. Starting at 16384 with −512, +12 reaches
        // −16384 after 64 calls and then climbs back.
        Label_2430:
        c.V0 = memory.ReadU32(c.S1 + 12u);
        c.V1 = memory.ReadU16(c.S1 + 144u);
        c.A0 = memory.ReadU32(c.S1 + 148u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 + c.A0;
        memory.WriteU16(c.S1 + 144u, (ushort)(c.V1 & 0xFFFF));
        c.V1 = c.V1 & 65535;
        if (c.V1 != 0)
        {
            memory.WriteU32(c.S1 + 12u, c.V0);
        }
        else
        {
            memory.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = memory.ReadU32(c.S1 + 148u);
            c.V1 = 64u;
            memory.WriteU16(c.S1 + 144u, (ushort)(c.V1 & 0xFFFF));
            c.V0 = 0u - c.V0;
            memory.WriteU32(c.S1 + 148u, c.V0);
        }
        // MoveEntity_cen runs after the +12 update, so it sees the new value.
        c.RA = 2149151172u;
        MoveEntity_cen(c, m);
        // Re-marks the claimed slot with 16 through the sign-extended index in +140.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 140u);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149187584u + c.V0;
        memory.WriteU16(c.At - 11220u, (ushort)(c.V1 & 0xFFFF));
        goto Label_23B0;
        // Label_2480 passes S4 and 8192 to the function pointer at 2147745792−14264.
        Label_2480:
        c.S0 = c.S4 & 65535;
        c.A0 = c.S0;
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14264u);
        c.A1 = 8192u;
        c.RA = 2149151232u;
        Dispatcher.Call(c, m, c.V0);
        // For any S4 value, control reaches Label_0768 with A0 = SP+32 and A1 = 0.
        c.V0 = (uint)(((int)c.S0 < (int)22) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.SP + 32u;
        }
        else
        {
            c.A0 = c.SP + 32u;
            c.V0 = (uint)(((int)c.S0 < (int)20) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 0u;
                goto Label_0768;
            }
            c.A1 = 0u;
            c.At = 2148073472u + c.S0;
            c.V0 = memory.ReadU8(c.At + 31076u);
            c.V0 = c.V0 ^ 2;
            c.At = 2148073472u + c.S0;
            memory.WriteU8(c.At + 31076u, (byte)(c.V0 & 0xFF));
        }
        c.A1 = 0u;
        Label_0768:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets bit 0x10000 in the +52 flag word.
        c.V0 = memory.ReadU32(c.S1 + 52u);
        c.V1 = 65536u;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 256u;
        // Fills SP+32..38 with the halfwords 0, 256, 64 and 16, and passes them by address to
        // ClearImage with A1–A3 zero.
        memory.WriteU16(c.SP + 34u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64u;
        memory.WriteU16(c.SP + 36u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 16u;
        memory.WriteU16(c.SP + 32u, (ushort)(0u & 0xFFFF));
        memory.WriteU16(c.SP + 38u, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149151348u;
        SoTN_main.ClearImage(c, m);
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        // A2 is the head of this entity's record chain, found through the index in +100.
        c.V1 = memory.ReadU32(c.S1 + 100u);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        // Sets up three records in turn. The head gets byte 7 = 6, fixed values and +50 = 8. The
        // next two get byte 7 = 3, 128 in each halfword at 8, 20, 32 and 44, 167 in each halfword
        // at 10, 22, 34 and 46, +38 = 509 and +50 = 17.
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                // Head-only values. Its +50 of 8 is written at Label_0A04.
                c.V0 = 6u;
                memory.WriteU8(c.A2 + 7u, (byte)(c.V0 & 0xFF));
                c.V0 = 160u;
                memory.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 240u;
                memory.WriteU8(c.A2 + 24u, (byte)(c.V0 & 0xFF));
                c.V0 = 417u;
                memory.WriteU16(c.A2 + 14u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 510u;
                memory.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8u;
                memory.WriteU16(c.A2 + 26u, (ushort)(c.T0 & 0xFFFF));
                memory.WriteU16(c.A2 + 8u, (ushort)(c.T0 & 0xFFFF));
                memory.WriteU8(c.A2 + 12u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A2 + 13u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A2 + 25u, (byte)(c.T0 & 0xFF));
                goto Label_0A04;
            }
            memory.WriteU8(c.A2 + 7u, (byte)(c.V0 & 0xFF));
            c.V0 = 1u;
            memory.WriteU16(c.A2 + 44u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 32u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 20u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 8u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 46u, (ushort)(c.A1 & 0xFFFF));
            memory.WriteU16(c.A2 + 34u, (ushort)(c.A1 & 0xFFFF));
            memory.WriteU16(c.A2 + 22u, (ushort)(c.A1 & 0xFFFF));
            memory.WriteU16(c.A2 + 10u, (ushort)(c.A1 & 0xFFFF));
            memory.WriteU8(c.A2 + 40u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 28u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 16u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 4u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 41u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 29u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 17u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 5u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 42u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 30u, (byte)(0u & 0xFF));
            memory.WriteU8(c.A2 + 18u, (byte)(0u & 0xFF));
            // Record 1 puts 128 into bytes 42, 30, 18 and 6, while record 2 puts it into bytes 41,
            // 29, 17 and 5. All other byte copies stay zero.
            if (c.A3 != c.V0)
            {
                memory.WriteU8(c.A2 + 6u, (byte)(0u & 0xFF));
            }
            else
            {
                memory.WriteU8(c.A2 + 6u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A2 + 42u, (byte)(c.A0 & 0xFF));
                memory.WriteU8(c.A2 + 30u, (byte)(c.A0 & 0xFF));
                memory.WriteU8(c.A2 + 18u, (byte)(c.A0 & 0xFF));
                memory.WriteU8(c.A2 + 6u, (byte)(c.A0 & 0xFF));
                goto Label_09F0;
            }
            memory.WriteU8(c.A2 + 41u, (byte)(c.A0 & 0xFF));
            memory.WriteU8(c.A2 + 29u, (byte)(c.A0 & 0xFF));
            memory.WriteU8(c.A2 + 17u, (byte)(c.A0 & 0xFF));
            memory.WriteU8(c.A2 + 5u, (byte)(c.A0 & 0xFF));
            Label_09F0:
            c.V0 = 509u;
            memory.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 17u;
            Label_0A04:
            memory.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 0xFFFF));
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)(((int)c.A3 < (int)3) ? 1 : 0);
        } while (c.V0 != 0);
        // Advances the state by one through Label_26B0.
        c.V0 = memory.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto Label_26B0;
        // Label_0A30 clears 3072 bytes starting at S3. A3 counts down from 3071, and the loop
        // breaks only once it goes negative, so exactly 3072 bytes are written.
        Label_0A30:
        c.S0 = 0u;
        c.S3 = 2148007936u - 4124u;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        c.A0 = memory.ReadU32(c.A0 + 4268u);
        c.A3 = 3071u;
        memory.WriteU16(c.SP + 40u, (ushort)(0u & 0xFFFF));
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU8(c.V0, (byte)(0u & 0xFF));
            c.A3 = c.A3 - 1u;
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = c.V0 + 1u;
        }
        c.V0 = c.V0 + 1u;
        // The SP+40 cursor starts at zero, and BlitChar_cen receives its address in A1.
        memory.WriteU16(c.SP + 40u, (ushort)(0u & 0xFFFF));
        c.S2 = c.S4 << 4;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Draws two zero-terminated strings: first the one whose pointer lies at
            // 2149056512+4268, then the one whose pointer is the first word of S4's 16-byte
            // record. The first zero byte switches strings and the second ends the loop.
            // BlitChar_cen gets the destination in A2 and 192 in A3, and returns the next text
            // pointer in V0.
            c.V0 = memory.ReadU8(c.A0);
            if (c.V0 != 0)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                if (c.S0 != 0)
                {
                    c.S0 = 1u;
                    break;
                }
                c.S0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14256u);
                c.V0 = c.S2 + c.V0;
                c.A0 = memory.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = 192u;
            c.RA = 2149151772u;
            BlitChar_cen(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        // The stacked arguments 256, 384 and 16 go at SP+16, SP+20 and SP+24, with A1–A3 zero.
        memory.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 384u;
        memory.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 16u;
        memory.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149151824u;
        SoTN_main.LoadTPage(c, m);
        c.V0 = memory.ReadU16(c.S1 + 44u);
        // Zeroes the +124 step counter and saves the final cursor in +126, which Label_2EC0 uses.
        // The state then advances.
        memory.WriteU16(c.S1 + 124u, (ushort)(0u & 0xFFFF));
        c.V1 = memory.ReadU16(c.SP + 40u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 126u, (ushort)(c.V1 & 0xFFFF));
        memory.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
        goto Label_23B0;
        // Label_0C4C starts at the record after the head, reading the link rather than using the
        // base address. It reshapes the two records that Label_0768 placed at 128/167.
        Label_0C4C:
        c.V1 = memory.ReadU32(c.S1 + 100u);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u + c.V0;
        c.A2 = memory.ReadU32(c.At + 28652u);
        do
        {
            Interrupts.Poll(c, m);
            // The first record's +32 and +44 move apart by 3 while its +22 drops 4 and +46 rises
            // 2. Over the eight steps +32 goes 128→104, +44 128→152, +22 167→135 and +46 167→183.
            if (c.A3 == 0)
            {
                c.A0 = memory.ReadU16(c.A2 + 22u);
                c.A1 = memory.ReadU16(c.A2 + 46u);
                c.V0 = memory.ReadU16(c.A2 + 32u);
                c.V1 = memory.ReadU16(c.A2 + 44u);
                c.A0 = c.A0 - 4u;
                c.A1 = c.A1 + 2u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                memory.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A2 + 44u, (ushort)(c.V1 & 0xFFFF));
            }
            else
            {
                // The second record moves +8 and +20 apart by 3 while +22 drops 2 and +46 rises 4.
                // After eight steps these are 104, 152, 151 and 199.
                c.A0 = memory.ReadU16(c.A2 + 22u);
                c.A1 = memory.ReadU16(c.A2 + 46u);
                c.V0 = memory.ReadU16(c.A2 + 8u);
                c.V1 = memory.ReadU16(c.A2 + 20u);
                c.A0 = c.A0 - 2u;
                c.A1 = c.A1 + 4u;
                c.V0 = c.V0 - 3u;
                c.V1 = c.V1 + 3u;
                memory.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A2 + 20u, (ushort)(c.V1 & 0xFFFF));
            }
            // +10 and +34 copy the new +22 and +46 so that each pair stays equal.
            memory.WriteU16(c.A2 + 22u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 10u, (ushort)(c.A0 & 0xFFFF));
            memory.WriteU16(c.A2 + 46u, (ushort)(c.A1 & 0xFFFF));
            memory.WriteU16(c.A2 + 34u, (ushort)(c.A1 & 0xFFFF));
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)(((int)c.A3 < (int)2) ? 1 : 0);
        } while (c.V0 != 0);
        // Label_270C counts these calls and advances the state after eight.
        goto Label_270C;
        // In Label_0DDC, c is the +124 step counter. V1 becomes (c+1)×12, with T1 = 128−V1 and T0
        // = 128+V1. For c = 0 these are 12, 116 and 140.
        Label_0DDC:
        c.A3 = 0u;
        c.A2 = 2454257664u;
        c.A1 = memory.ReadU16(c.S1 + 124u);
        c.A2 = c.A2 | 9363u;
        c.V0 = c.A1 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        // A0 is 120c, and the multiply-high, add, shift and sign-correction steps that follow
        // leave A0 holding 120c/7 truncated. For c = 1 that is 120 → 17, and for c = 7 it is 840 →
        // 120.
        ulong shortTemporary = (ulong)((long)(int)c.A0 * (long)(int)c.A2);
        c.LO = (uint)shortTemporary; c.HI = (uint)(shortTemporary >> 32);
        c.V0 = 128u;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = memory.ReadU32(c.S1 + 100u);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u + c.V0;
        // Starts from the record after the head and makes three passes along the links.
        c.A2 = memory.ReadU32(c.At + 28652u);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Interrupts.Poll(c, m);
            // The first record gets +32 = A0+104, +44 = 152−A0, +20 = T1 and +8 = T0. At c = 0
            // these are 104, 152, 116 and 140; at c = 7 they are 224, 32, 32 and 224.
            if (c.A3 != 0)
            {
                c.V0 = c.A0 + 104u;
            }
            else
            {
                c.V0 = c.A0 + 104u;
                memory.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                memory.WriteU16(c.A2 + 20u, (ushort)(c.T1 & 0xFFFF));
                memory.WriteU16(c.A2 + 8u, (ushort)(c.T0 & 0xFFFF));
                memory.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 0xFFFF));
                // The tables at 2149056512+4272, +4288, +4304 and +4320 each hold 8 halfwords
                // indexed by c×2, and each value read gets 167 added. So c must stay below 8,
                // which Label_270C ensures.
                c.At = 2149056512u + c.A1;
                c.V0 = memory.ReadU16(c.At + 4288u);
                c.V0 = c.V0 + 167u;
                memory.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = memory.ReadU8(c.A2 + 42u);
                c.At = 2149056512u + c.A1;
                c.V1 = memory.ReadU16(c.At + 4272u);
                // Each call lowers one byte of the record by 16 and copies it to its twin: bytes
                // 42 and 30 for the first record, bytes 17 and 5 for the others.
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                memory.WriteU8(c.A2 + 42u, (byte)(c.V0 & 0xFF));
                memory.WriteU8(c.A2 + 30u, (byte)(c.V0 & 0xFF));
                goto Label_109C;
            }
            // Later records get the mirror layout: +8 = A0+104, +20 = 152−A0, +44 = T1 and +32 =
            // T0.
            memory.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 152u;
            c.V0 = c.V0 - c.A0;
            memory.WriteU16(c.A2 + 20u, (ushort)(c.V0 & 0xFFFF));
            memory.WriteU16(c.A2 + 44u, (ushort)(c.T1 & 0xFFFF));
            memory.WriteU16(c.A2 + 32u, (ushort)(c.T0 & 0xFFFF));
            c.At = 2149056512u + c.A1;
            c.V0 = memory.ReadU16(c.At + 4304u);
            c.V0 = c.V0 + 167u;
            memory.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 0xFFFF));
            memory.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 0xFFFF));
            c.V0 = memory.ReadU8(c.A2 + 17u);
            c.At = 2149056512u + c.A1;
            c.V1 = memory.ReadU16(c.At + 4320u);
            c.V0 = c.V0 - 16u;
            c.V1 = c.V1 + 167u;
            memory.WriteU8(c.A2 + 17u, (byte)(c.V0 & 0xFF));
            memory.WriteU8(c.A2 + 5u, (byte)(c.V0 & 0xFF));
            Label_109C:
            memory.WriteU16(c.A2 + 46u, (ushort)(c.V1 & 0xFFFF));
            memory.WriteU16(c.A2 + 34u, (ushort)(c.V1 & 0xFFFF));
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1u;
            c.V0 = (uint)(((int)c.A3 < (int)3) ? 1 : 0);
        } while (c.V0 != 0);
        // Label_270C is the shared 8-step counter of Label_0C4C and Label_0DDC. When +124 reaches
        // 8, it is zeroed and the state advances.
        Label_270C:
        c.V0 = memory.ReadU16(c.S1 + 124u);
        c.V1 = 8u;
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 & 65535;
        if (c.V0 != c.V1)
        {
            goto Label_23B0;
        }
        c.V0 = memory.ReadU16(c.S1 + 44u);
        memory.WriteU16(c.S1 + 124u, (ushort)(0u & 0xFFFF));
        c.V0 = c.V0 + 1u;
        // Label_26B0 stores the raised state word.
        Label_26B0:
        memory.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0xFFFF));
        goto Label_23B0;
        // Label_2EC0 clears the head's +50 and sets its +8 to 128 minus the cursor saved in +126.
        // A cursor of 40, for example, gives 88.
        Label_2EC0:
        c.V1 = memory.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.S1 + 126u);
        c.V0 = 128u;
        memory.WriteU16(c.A2 + 50u, (ushort)(0u & 0xFFFF));
        c.V0 = c.V0 - c.V1;
        memory.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = memory.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = memory.ReadU16(c.S1 + 124u);
        // The counter was zeroed when the state advanced, so the entity survives 96 calls here and
        // is destroyed on the call where the counter reaches 97.
        c.V0 = (uint)(((int)c.V0 < (int)97) ? 1 : 0);
        if (c.V0 != 0)
        {
            goto Label_23B0;
        }
        // Label_2C90 destroys the S1 entity and leaves through the S1 epilogue.
        Label_2C90:
        c.A0 = c.S1;
        c.RA = 2149152508u;
        DestroyEntity_cen(c, m);
        goto Label_2B13;
        // Label_2C1C is reached from the spawn scan with A2 at a record whose +50 was 8. It turns
        // that record into a small lit square.
        Label_2C1C:
        Interrupts.Poll(c, m);
        c.V0 = 26u;
        memory.WriteU16(c.A2 + 26u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 433u;
        memory.WriteU16(c.A2 + 14u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 16u;
        memory.WriteU8(c.A2 + 48u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 24u, (byte)(c.V0 & 0xFF));
        c.V0 = 80u;
        memory.WriteU8(c.A2 + 25u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 13u, (byte)(c.V0 & 0xFF));
        c.V0 = 96u;
        memory.WriteU8(c.A2 + 36u, (byte)(0u & 0xFF));
        memory.WriteU8(c.A2 + 12u, (byte)(0u & 0xFF));
        memory.WriteU8(c.A2 + 49u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 37u, (byte)(c.V0 & 0xFF));
        // Offsets come from two 8-entry halfword tables (at 2149056512+4336 and +4352) indexed by
        // +130 & 7, so they cycle as +130 rises with each spawn. The square spans ±6 around the
        // entity's +2 and +6 plus those offsets. For example, +2 = 100 with an offset of 3 gives
        // 97 to 109.
        c.V1 = memory.ReadU16(c.S1 + 130u);
        c.S0 = memory.ReadU16(c.S1 + 2u);
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u + c.V1;
        c.V0 = memory.ReadU16(c.At + 4336u);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6u;
        c.V0 = c.V0 + 6u;
        memory.WriteU16(c.A2 + 32u, (ushort)(c.A0 & 0xFFFF));
        memory.WriteU16(c.A2 + 8u, (ushort)(c.A0 & 0xFFFF));
        memory.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 0xFFFF));
        memory.WriteU16(c.A2 + 20u, (ushort)(c.V0 & 0xFFFF));
        c.S0 = memory.ReadU16(c.S1 + 6u);
        c.At = 2149056512u + c.V1;
        c.V1 = memory.ReadU16(c.At + 4352u);
        c.V0 = 128u;
        // Brightness bytes 4–6, 16–18, 28–30 and 40–42 all start at 128. Byte 19 is reset as the
        // age counter used by the fade loop, and +50 = 55 marks the record as lit.
        memory.WriteU8(c.A2 + 40u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 28u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 16u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 4u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 41u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 29u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 17u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 5u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 42u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 30u, (byte)(c.V0 & 0xFF));
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6u;
        c.V1 = c.V1 + 6u;
        memory.WriteU16(c.A2 + 22u, (ushort)(c.A0 & 0xFFFF));
        memory.WriteU16(c.A2 + 10u, (ushort)(c.A0 & 0xFFFF));
        memory.WriteU16(c.A2 + 46u, (ushort)(c.V1 & 0xFFFF));
        memory.WriteU16(c.A2 + 34u, (ushort)(c.V1 & 0xFFFF));
        memory.WriteU8(c.A2 + 18u, (byte)(c.V0 & 0xFF));
        memory.WriteU8(c.A2 + 6u, (byte)(c.V0 & 0xFF));
        c.V0 = 127u;
        memory.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 55u;
        memory.WriteU8(c.A2 + 19u, (byte)(0u & 0xFF));
        memory.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 0xFFFF));
        goto Label_25C0;
        // Label_23B0 is the shared tail. States of 2 or more skip the blink and spawn steps and
        // only fade.
        Label_23B0:
        c.V0 = memory.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(((c.V0 < 2) ? 1 : 0));
        if (c.V0 == 0)
        {
            goto Label_2B71;
        }
        c.A1 = 2147745792u;
        // BlinkItem_cen gets the entity and a halfword read from 2147745792−13928.
        c.A1 = memory.ReadU16(c.A1 - 13928u);
        c.A0 = c.S1;
        c.RA = 2149152792u;
        BlinkItem_cen(c, m);
        c.V0 = memory.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        // A3 runs 2, 1, 0, so three links are followed and A2 lands on record index 3. This skips
        // the head and the two records the handlers lay out. The same walk is repeated at
        // Label_2B71.
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        // +128 is a spawn countdown. While it is nonzero it is only decremented; at zero, up to
        // four records are scanned for +50 == 8 and the first match is lit. After a spawn the
        // countdown is 4, so four calls count it down and the fifth spawns again.
        c.V0 = memory.ReadU16(c.S1 + 128u);
        if (c.V0 != 0)
        {
            c.A3 = 0u;
            goto Label_25C0_Branch;
        }
        c.A3 = 0u;
        c.V1 = 8u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.A2 + 50u);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1u;
                goto Label_2C1C;
            }
            c.A3 = c.A3 + 1u;
            c.A2 = memory.ReadU32(c.A2);
            c.V0 = (uint)(((int)c.A3 < (int)4) ? 1 : 0);
        } while (c.V0 != 0);
        // Label_25C0 is also reached when no free record was found. The countdown is refilled to 4
        // and +130 advances even without a spawn.
        Label_25C0:
        c.V0 = memory.ReadU16(c.S1 + 130u);
        c.V1 = 4u;
        memory.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 130u, (ushort)(c.V0 & 0xFFFF));
        goto Label_2B71;
        Label_25C0_Branch:
        c.V0 = memory.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFF));
        // Label_2B71 fades every lit record from index 3 to the end of the chain, whatever the
        // state.
        Label_2B71:
        c.V0 = memory.ReadU32(c.S1 + 100u);
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 - 1u;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0)
        {
            c.A3 = 8u;
        }
        else
        {
            c.A3 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.A2 + 50u);
                if (c.V0 != c.A3)
                {
                    c.V0 = memory.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 & 3;
                    // When byte 19 & 3 is nonzero (three calls in four), +22 and +46 drop by 1 and
                    // +10 and +34 take their old values.
                    if (c.V0 != 0)
                    {
                        c.V1 = memory.ReadU16(c.A2 + 22u);
                        c.A0 = memory.ReadU16(c.A2 + 46u);
                        c.V0 = c.V1 - 1u;
                        memory.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.A0 - 1u;
                        memory.WriteU16(c.A2 + 10u, (ushort)(c.V1 & 0xFFFF));
                        memory.WriteU16(c.A2 + 46u, (ushort)(c.V0 & 0xFFFF));
                        memory.WriteU16(c.A2 + 34u, (ushort)(c.A0 & 0xFFFF));
                    }
                    else
                    {
                        // On every fourth call (byte 19 & 3 == 0), +46 and +34 drop by 2. +32
                        // rises by 1 with +8 taking its old value, and +44 drops by 1 with +20
                        // taking its old value.
                        c.V0 = memory.ReadU16(c.A2 + 46u);
                        c.V1 = memory.ReadU16(c.A2 + 32u);
                        c.A0 = memory.ReadU16(c.A2 + 44u);
                        c.V0 = c.V0 - 2u;
                        memory.WriteU16(c.A2 + 46u, (ushort)(c.V0 & 0xFFFF));
                        memory.WriteU16(c.A2 + 34u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.V1 + 1u;
                        memory.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = c.A0 - 1u;
                        memory.WriteU16(c.A2 + 8u, (ushort)(c.V1 & 0xFFFF));
                        memory.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 0xFFFF));
                        memory.WriteU16(c.A2 + 20u, (ushort)(c.A0 & 0xFFFF));
                    }
                    // Bytes 40, 41 and 42 each lose 6, and each new value is copied into its three
                    // twins 12 bytes apart.
                    c.V1 = memory.ReadU8(c.A2 + 40u);
                    c.A0 = memory.ReadU8(c.A2 + 41u);
                    c.V0 = memory.ReadU8(c.A2 + 19u);
                    c.V1 = c.V1 - 6u;
                    c.V0 = c.V0 + 1u;
                    memory.WriteU8(c.A2 + 19u, (byte)(c.V0 & 0xFF));
                    c.V0 = memory.ReadU8(c.A2 + 42u);
                    c.A1 = memory.ReadU8(c.A2 + 19u);
                    c.A0 = c.A0 - 6u;
                    memory.WriteU8(c.A2 + 40u, (byte)(c.V1 & 0xFF));
                    memory.WriteU8(c.A2 + 28u, (byte)(c.V1 & 0xFF));
                    memory.WriteU8(c.A2 + 16u, (byte)(c.V1 & 0xFF));
                    memory.WriteU8(c.A2 + 4u, (byte)(c.V1 & 0xFF));
                    memory.WriteU8(c.A2 + 41u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A2 + 29u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A2 + 17u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A2 + 5u, (byte)(c.A0 & 0xFF));
                    c.V0 = c.V0 - 6u;
                    // Byte 19 counts the updates. At 17 the record is marked free again (+50 = 8),
                    // by which point 128 has fallen to 128−102 = 26.
                    c.A1 = (uint)(((int)c.A1 < (int)17) ? 1 : 0);
                    memory.WriteU8(c.A2 + 42u, (byte)(c.V0 & 0xFF));
                    memory.WriteU8(c.A2 + 30u, (byte)(c.V0 & 0xFF));
                    memory.WriteU8(c.A2 + 18u, (byte)(c.V0 & 0xFF));
                    if (c.A1 != 0)
                    {
                        memory.WriteU8(c.A2 + 6u, (byte)(c.V0 & 0xFF));
                    }
                    else
                    {
                        memory.WriteU8(c.A2 + 6u, (byte)(c.V0 & 0xFF));
                        memory.WriteU16(c.A2 + 50u, (ushort)(c.A3 & 0xFFFF));
                    }
                }
                c.A2 = memory.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        // Label_2B13 reloads RA and S0–S5 from slots 48–72 and releases the 80-byte frame.
        Label_2B13:
        c.RA = memory.ReadU32(c.SP + 72u);
        c.S5 = memory.ReadU32(c.SP + 68u);
        c.S4 = memory.ReadU32(c.SP + 64u);
        c.S3 = memory.ReadU32(c.SP + 60u);
        c.S2 = memory.ReadU32(c.SP + 56u);
        c.S1 = memory.ReadU32(c.SP + 52u);
        c.S0 = memory.ReadU32(c.SP + 48u);
        c.SP = (uint)(((ulong)c.SP + 80UL) & 4294967295UL);
        return;
        // Label_2ABC runs InitializeEntity_cen and then uses S0 as the entity address for this
        // handler and those after it.
        Label_2ABC:
        c.A0 = 2149056512u + 1040u;
        c.RA = 2149153664u;
        InitializeEntity_cen(c, m);
        // Sets bit 0x10000 in the +52 flags, then toggles bit 0x8000000 (134217728).
        c.V1 = 65536u;
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.A0 = memory.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        // A zero +48 is replaced with 96, which is the lifetime limit that Label_39F4 compares
        // against.
        if (c.A0 != 0)
        {
            memory.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            memory.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 96u;
            memory.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
        }
        c.A0 = 4u;
        c.V0 = 2147745792u;
        // Calls the same function pointer as Label_1C04, but with A1 = 3. A result of −1 clears
        // the state and exits.
        c.V0 = memory.ReadU32(c.V0 - 14408u);
        c.A1 = 3u;
        c.RA = 2149153728u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            memory.WriteU16(c.S0 + 44u, (ushort)(0u & 0xFFFF));
            goto Label_2F98;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        // Stores the record index at +100, sets bit 0x800000, and marks every record in the chain
        // as free with +50 = 8.
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        memory.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            memory.WriteU32(c.S0 + 52u, c.V0);
        }
        else
        {
            memory.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                memory.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF));
                c.A1 = memory.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // +124 holds a pointer whose first two bytes are copied into +128 and +130. The pointer is
        // then advanced by 2 so that Label_324C reads the bytes that follow.
        c.A0 = memory.ReadU32(c.S0 + 124u);
        c.V0 = memory.ReadU8(c.A0);
        memory.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = memory.ReadU32(c.S0 + 124u);
        c.V1 = memory.ReadU8(c.A0 + 1u);
        c.V0 = c.V0 + 2u;
        memory.WriteU32(c.S0 + 124u, c.V0);
        memory.WriteU16(c.S0 + 130u, (ushort)(c.V1 & 0xFFFF));
        goto Label_2F98;
        // Label_2F2C writes the halfwords 0, 384, 64 and +130 at SP+32 and passes them to
        // ClearImage with A1–A3 zero.
        Label_2F2C:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        memory.WriteU16(c.SP + 34u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64u;
        memory.WriteU16(c.SP + 32u, (ushort)(0u & 0xFFFF));
        memory.WriteU16(c.SP + 36u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = memory.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        memory.WriteU16(c.SP + 38u, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149153924u;
        SoTN_main.ClearImage(c, m);
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        // Lays out the chain around the entity's +2 and +6 using half of +128 and half of +130.
        // The head's +8 and +10 take the unpadded corner, and its bytes 24 and 25 take the low
        // bytes of +128 and +130.
        if (c.A1 == 0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            c.A0 = 128u;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    memory.WriteU8(c.A1 + 7u, (byte)(c.V0 & 0xFF));
                    c.V0 = 16u;
                    memory.WriteU16(c.A1 + 26u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = memory.ReadU16(c.S0 + 128u);
                    c.V1 = memory.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    memory.WriteU16(c.A1 + 8u, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = memory.ReadU16(c.S0 + 130u);
                    c.V1 = memory.ReadU16(c.S0 + 6u);
                    memory.WriteU8(c.A1 + 12u, (byte)(0u & 0xFF));
                    memory.WriteU8(c.A1 + 13u, (byte)(c.A0 & 0xFF));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    memory.WriteU16(c.A1 + 10u, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = memory.ReadU8(c.S0 + 128u);
                    memory.WriteU8(c.A1 + 24u, (byte)(c.V0 & 0xFF));
                    c.V1 = memory.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    memory.WriteU16(c.A1 + 14u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 509u;
                    memory.WriteU16(c.A1 + 38u, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 8u;
                    memory.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF));
                    memory.WriteU8(c.A1 + 25u, (byte)(c.V1 & 0xFF));
                    goto Label_2F70;
                }
                // The other records extend 4 past each side. With +2 = 100 and +128 = 40, the
                // head's +8 is 80 while these get 76 at +8 and +32 and 124 at +20 and +44.
                memory.WriteU8(c.A1 + 7u, (byte)(c.V0 & 0xFF));
                c.V1 = memory.ReadU16(c.S0 + 128u);
                c.V0 = memory.ReadU16(c.S0 + 2u);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4u;
                memory.WriteU16(c.A1 + 32u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A1 + 8u, (ushort)(c.V0 & 0xFFFF));
                c.V1 = memory.ReadU16(c.S0 + 128u);
                c.V0 = memory.ReadU16(c.S0 + 2u);
                memory.WriteU8(c.A1 + 40u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 28u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 16u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 4u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 41u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 29u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 17u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 5u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 42u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 30u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 18u, (byte)(0u & 0xFF));
                memory.WriteU8(c.A1 + 6u, (byte)(0u & 0xFF));
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4u;
                memory.WriteU16(c.A1 + 44u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A1 + 20u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 1u;
                // Record 1 takes the upper edge (+6 − +130/2 − 4) and lights bytes 42, 30, 18 and
                // 6. Later records take the lower edge (+6 + +130/2 + 4) and light bytes 41, 29,
                // 17 and 5.
                if (c.A2 == c.V0)
                {
                    c.V1 = memory.ReadU16(c.S0 + 130u);
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    memory.WriteU8(c.A1 + 42u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 30u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 18u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 6u, (byte)(c.A0 & 0xFF));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V1 = memory.ReadU16(c.S0 + 130u);
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    memory.WriteU8(c.A1 + 41u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 29u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 17u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 5u, (byte)(c.A0 & 0xFF));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                }
                memory.WriteU16(c.A1 + 46u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A1 + 34u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A1 + 22u, (ushort)(c.V0 & 0xFFFF));
                memory.WriteU16(c.A1 + 10u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 508u;
                memory.WriteU16(c.A1 + 38u, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 17u;
                memory.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 0xFFFF));
                Label_2F70:
                c.A1 = memory.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // Advances the state through Label_2F88.
        c.V0 = memory.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto Label_2F88;
        // Label_324C clears (+128>>1)×(+130) bytes of the same 3072-byte buffer as Label_0A30, and
        // skips the clear when that product is not positive. With +128 = 40 and +130 = 12, 240
        // bytes are cleared.
        Label_324C:
        c.V0 = memory.ReadU16(c.S0 + 128u);
        c.V1 = memory.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 >> 1;
        ulong shortTemporary1 = (ulong)((long)(int)c.V0 * (long)(int)c.V1);
        c.LO = (uint)shortTemporary1; c.HI = (uint)(shortTemporary1 >> 32);
        c.S2 = 2148007936u - 4124u;
        c.S1 = c.S2;
        c.A0 = memory.ReadU32(c.S0 + 124u);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            memory.WriteU16(c.SP + 40u, (ushort)(0u & 0xFFFF));
        }
        else
        {
            memory.WriteU16(c.SP + 40u, (ushort)(0u & 0xFFFF));
            while (true)
            {
                Interrupts.Poll(c, m);
                memory.WriteU8(c.S1, (byte)(0u & 0xFF));
                c.V0 = memory.ReadU16(c.S0 + 128u);
                c.V1 = memory.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                ulong shortTemporary2 = (ulong)((long)(int)c.V0 * (long)(int)c.V1);
                c.LO = (uint)shortTemporary2;
                c.HI = (uint)(shortTemporary2 >> 32);
                c.A2 = c.A2 + 1u;
                c.V0 = c.LO;
                c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
        }
        c.S3 = 1u;
        // Draws the text after the two size bytes. A 0 byte ends it. A 1 byte zeroes the cursor
        // and moves the destination to buffer + +128×8 (320 bytes for +128 = 40). Any other byte
        // goes to BlitChar_cen with +128>>1 in A3.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = 0u;
                break;
            }
            c.A1 = 0u;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40u;
            }
            else
            {
                c.A1 = c.SP + 40u;
                c.V0 = memory.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 1u;
                memory.WriteU16(c.SP + 40u, (ushort)(0u & 0xFFFF));
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = memory.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149154512u;
            BlitChar_cen(c, m);
            c.A0 = c.V0;
        }
        // Passes the buffer to LoadTPage with A2 and A3 zero and stacked arguments 384, +128 and
        // +130.
        c.A0 = c.S2;
        c.V0 = 384u;
        memory.WriteU32(c.SP + 16u, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 128u);
        c.A2 = 0u;
        memory.WriteU32(c.SP + 20u, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130u);
        c.A3 = 0u;
        memory.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149154560u;
        SoTN_main.LoadTPage(c, m);
        goto Label_36A0;
        // Label_38C0 counts calls in +134 and starts at the record after the head.
        Label_38C0:
        c.V0 = memory.ReadU16(c.S0 + 134u);
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S0 + 134u, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u + c.V0;
        c.A1 = memory.ReadU32(c.At + 28652u);
        if (c.A1 == 0)
        {
            c.A2 = 0u;
        }
        else
        {
            c.A2 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The step is (+130+8)×count/8, rounded toward zero by adding 7 before the shift
                // when negative. With +130 = 12 it is 2 at count 1 and 20 at count 8. The first
                // record grows +46 and +34 from +10, and later records pull +22 and +10 back from
                // +34, each losing 16 from one byte pair.
                if (c.A2 == 0)
                {
                    c.V0 = memory.ReadU16(c.S0 + 130u);
                    c.V1 = memory.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    ulong shortTemporary3 = (ulong)((long)(int)c.V0 * (long)(int)c.V1);
                    c.LO = (uint)shortTemporary3; c.HI = (uint)(shortTemporary3 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = memory.ReadU16(c.A1 + 10u);
                    c.A0 = memory.ReadU8(c.A1 + 18u);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16u;
                    memory.WriteU16(c.A1 + 46u, (ushort)(c.V1 & 0xFFFF));
                    memory.WriteU16(c.A1 + 34u, (ushort)(c.V1 & 0xFFFF));
                    memory.WriteU8(c.A1 + 18u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 6u, (byte)(c.A0 & 0xFF));
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S0 + 130u);
                    c.V1 = memory.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + 8u;
                    ulong shortTemporary4 = (ulong)((long)(int)c.V0 * (long)(int)c.V1);
                    c.LO = (uint)shortTemporary4; c.HI = (uint)(shortTemporary4 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = memory.ReadU16(c.A1 + 34u);
                    c.A0 = memory.ReadU8(c.A1 + 41u);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16u;
                    memory.WriteU16(c.A1 + 22u, (ushort)(c.V1 & 0xFFFF));
                    memory.WriteU16(c.A1 + 10u, (ushort)(c.V1 & 0xFFFF));
                    memory.WriteU8(c.A1 + 41u, (byte)(c.A0 & 0xFF));
                    memory.WriteU8(c.A1 + 29u, (byte)(c.A0 & 0xFF));
                }
                c.A1 = memory.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
        }
        // At count 8 the phase ends through Label_36A0; otherwise the method just returns.
        c.V1 = memory.ReadU16(c.S0 + 134u);
        c.V0 = 8u;
        if (c.V1 != c.V0)
        {
            goto Label_2F98;
        }
        // Label_36A0 is shared by Label_324C and Label_38C0: it zeroes +134 and advances the
        // state.
        Label_36A0:
        c.V0 = memory.ReadU16(c.S0 + 44u);
        memory.WriteU16(c.S0 + 134u, (ushort)(0u & 0xFFFF));
        c.V0 = c.V0 + 1u;
        Label_2F88:
        memory.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0xFFFF));
        goto Label_2F98;
        // Label_39F4 clears the head record's +50, since 28702 is 28652+50. It then raises +134
        // and destroys the entity once +134 exceeds +48; with the default of 96, that happens on
        // the 97th call.
        Label_39F4:
        c.V1 = memory.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u + c.V0;
        memory.WriteU16(c.At + 28702u, (ushort)(0u & 0xFFFF));
        c.V0 = memory.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S0 + 134u, (ushort)(c.V0 & 0xFFFF));
        c.V1 = memory.ReadU16(c.S0 + 134u);
        c.V0 = memory.ReadU16(c.S0 + 48u);
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149154916u;
            DestroyEntity_cen(c, m);
        }
        // Label_2F98 reloads RA and S3 down to S0 from slots 72 down to 56 and releases the
        // 80-byte frame.
        Label_2F98:
        c.RA = memory.ReadU32(c.SP + 72u);
        c.S3 = memory.ReadU32(c.SP + 68u);
        c.S2 = memory.ReadU32(c.SP + 64u);
        c.S1 = memory.ReadU32(c.SP + 60u);
        c.S0 = memory.ReadU32(c.SP + 56u);
        c.SP = (uint)(((ulong)c.SP + 80UL) & 4294967295UL);
    }
}
