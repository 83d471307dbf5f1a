/*
 * Runs one frame of an entity whose record address arrives in A0. It works on the CpuContext
 * register fields and on guest memory through PSMemory, inside a 0x50-byte stack frame. The step
 * halfword at +0x2C picks a handler through a word table at 0x801A5AC0. Steps 1–4 become 5 when
 * the byte at +0x48 is nonzero, and steps of 10 or more skip the table. The handlers claim a slot
 * and a linked list of 52-byte records at 0x80086FEC, move the entity, clear image areas, draw
 * text into a buffer at 0x8007EFE4 with BlitChar_nz1 and LoadTPage, animate the records over timed
 * steps, and end with DestroyEntity_nz1; a handler that finishes its work raises +0x2C so the next
 * frame runs the following one. A second group of handlers, from L_801B3428 on, uses the record
 * addressed by S0 and leaves through its own exit at L_BoxReturn.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_nz1(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory, so callers must pass that
        // memory implementation.
        PSMemory ps = (PSMemory)m;
        // Reserves the 0x50-byte frame: S0–S5 and RA go to SP+0x30..0x48, and SP+0x10..0x28 holds
        // extra call arguments, a four-halfword block and a text cursor.
        c.SP = (uint)(c.SP - 0x50u); // ADDIU
        ps.WriteU32((uint)(c.SP + 0x34u), c.S1); // SW
        // S1 holds the entity record for the first group of handlers; the handlers from L_801B3428
        // on address their record through S0 instead.
        c.S1 = c.A0; // OR
        ps.WriteU32((uint)(c.SP + 0x48u), c.RA); // SW
        ps.WriteU32((uint)(c.SP + 0x44u), c.S5); // SW
        ps.WriteU32((uint)(c.SP + 0x40u), c.S4); // SW
        ps.WriteU32((uint)(c.SP + 0x3Cu), c.S3); // SW
        ps.WriteU32((uint)(c.SP + 0x38u), c.S2); // SW
        ps.WriteU32((uint)(c.SP + 0x30u), c.S0); // SW
        // The halfword at +0x30 is kept in S4 with bit 15 cleared and serves as the entry index
        // into the per-entry tables used below.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x30)); // LHU
        // V1 is the step number at +0x2C that selects this frame's handler.
        c.V1 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
        if (c.V1 == 0) // BEQ
        {
            c.S4 = (uint)(c.V0 & 0x7FFFu); // ANDI
        }
        else
        {
            c.S4 = (uint)(c.V0 & 0x7FFFu); // ANDI
            // Only steps 1–4 are checked against the byte at +0x48; step 0 and steps of 5 or more
            // keep their value.
            c.V0 = (uint)((c.V1 < 0x5u) ? 1 : 0); // SLTIU
            if (c.V0 == 0) // BEQ
            {
                c.V0 = (uint)((c.V1 < 0xAu) ? 1 : 0); // SLTIU
                goto L_CheckStateRange;
            }
            c.V0 = (uint)((c.V1 < 0xAu) ? 1 : 0); // SLTIU
            c.V0 = ps.ReadU8((uint)(c.S1 + 0x48)); // LBU
            if (c.V0 == 0) // BEQ
            {
                c.V0 = 0x5u; // ADDIU
            }
            else
            {
                c.V0 = 0x5u; // ADDIU
                // A nonzero byte at +0x48 forces the step to 5, and V1 is reloaded so the jump
                // below uses the new value: step 3 becomes 5 on this same frame.
                ps.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0); // SH
                c.V1 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
            }
        }
        c.V0 = (uint)((c.V1 < 0xAu) ? 1 : 0); // SLTIU
        L_CheckStateRange:;
        // Steps of 10 or more have no table word and go straight to the shared tail at L_801B30AC.
        if (c.V0 == 0) // BEQ
        {
            c.V0 = c.V1 << 2; // SLL
            goto L_801B30AC;
        }
        c.V0 = c.V1 << 2; // SLL
        // Each step owns one word in the table at 0x801A5AC0, so step 3 reads the word at
        // 0x801A5ACC.
        c.At = 0x801A0000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        c.V0 = ps.ReadU32((uint)(c.At + 0x5AC0)); // LW
        uint switchVal = c.V0;
        // The table word is a code address; the known addresses jump to the matching label in this
        // method.
        switch (switchVal)
        {
            case 0x801B286Cu:
                goto L_801B286C;
            case 0x801B2A3Cu:
                goto L_801B2A3C;
            case 0x801B2A9Cu:
                goto L_801B2A9C;
            case 0x801B2C5Cu:
                goto L_801B2C5C;
            case 0x801B2D24u:
                goto L_801B2D24;
            case 0x801B2DD4u:
                goto L_801B2DD4;
            case 0x801B2F4Cu:
                goto L_801B2F4C;
            case 0x801B30ACu:
                goto L_801B30AC;
            case 0x801B3428u:
                goto L_801B3428;
            case 0x801B350Cu:
                goto L_801B350C;
            case 0x801B36E8u:
                goto L_801B36E8;
            case 0x801B37C0u:
                goto L_801B37C0;
            case 0x801B38C4u:
                goto L_801B38C4;
            default: break;
        }
        // Any other address is called through the dispatcher, and the method returns right after,
        // leaving the frame's work to that target.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        L_801B286C:;
        // The entry index picks a byte in the table at 0x80097964; with bit 0 set, the entity is
        // destroyed without any setup.
        c.V0 = (uint)(c.S4 & 0xFFFFu); // ANDI
        c.At = 0x80090000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        c.V0 = ps.ReadU8((uint)(c.At + 0x7964)); // LBU
        c.V0 = (uint)(c.V0 & 0x1u); // ANDI
        if (c.V0 != 0) // BNE
        {
            goto L_Destroy;
        }
        // InitializeEntity_nz1 gets the data at 0x80180B34; S0 is zeroed here because the slot
        // search below starts from it.
        c.A0 = 0x80180000u; // LUI
        c.A0 = (uint)(c.A0 + 0xB34u); // ADDIU
        c.S0 = 0u; // ADDU
        c.RA = 0x801B289Cu; // JAL
        InitializeEntity_nz1(c, m);
        // S5 is the base of a halfword slot table at 0x801C2300, where a zero entry marks a free
        // slot.
        c.S5 = 0x801C0000u; // LUI
        c.S5 = (uint)(c.S5 + 0x2300u); // ADDIU
        c.V0 = (uint)(c.S0 << 16); // SLL
        while (true)
        {
            // Polls the runtime's interrupts once per pass, as every loop in this method does.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Shifting left 16 and then right 15 sign-extends the 16-bit counter and doubles it
            // into a byte offset, so slot 5 reads 0x801C230A.
            c.V0 = (uint)((int)c.V0 >> 15); // SRA
            c.V0 = (uint)(c.V0 + c.S5); // ADDU
            c.V0 = ps.ReadU16((uint)(c.V0)); // LHU
            if (c.V0 == 0) // BEQ
            {
                c.V0 = (uint)(c.S0 + 0x1u); // ADDIU
                goto L_SlotFound;
            }
            c.V0 = (uint)(c.S0 + 0x1u); // ADDIU
            c.S0 = c.V0; // ADDU
            c.V0 = (uint)(c.V0 << 16); // SLL
            c.V0 = (uint)((int)c.V0 >> 16); // SRA
            // The search covers slots 0..30; if none is zero, S0 ends at 31.
            c.V0 = (uint)((int)c.V0 < 0x1F ? 1 : 0); // SLTI
            if (c.V0 == 0) // BEQ
            {
                break;
            }
            c.V0 = (uint)(c.S0 << 16); // SLL
        }
        c.V0 = (uint)(c.S0 << 16); // SLL
        L_SlotFound:;
        c.V0 = (uint)(c.S0 << 16); // SLL
        c.S3 = (uint)((int)c.V0 >> 16); // SRA
        // A slot index of 31 means no free slot, and setup is abandoned.
        c.V0 = (uint)((int)c.S3 < 0x1F ? 1 : 0); // SLTI
        if (c.V0 == 0) // BEQ
        {
            c.A0 = 0x4u; // ADDIU
        }
        else
        {
            c.A0 = 0x4u; // ADDIU
            c.V0 = 0x80040000u; // LUI
            // The function whose address is stored at 0x80040000 - 0x3848 is called with A0 = 4
            // and A1 = 7. Its 16-bit result, sign-extended into S2, is a record index or -1.
            c.V0 = ps.ReadU32((uint)(c.V0 - 0x3848)); // LW
            c.A1 = 0x7u; // ADDIU
            c.RA = 0x801B2900u; // JAL
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16); // SLL
            c.S2 = (uint)((int)c.V0 >> 16); // SRA
            c.V0 = 0xFFFFFFFFu; // ADDIU
            if (c.S2 != c.V0) // BNE
            {
                c.V1 = 0x800000u; // LUI
                goto L_PrimsAllocated;
            }
            c.V1 = 0x800000u; // LUI
        }
        // Both failures, no free slot or -1 from the allocator, reset the step to 0, so setup is
        // tried again on a later frame.
        ps.WriteU16((uint)(c.S1 + 0x2C), (ushort)0); // SH
        goto L_Return;
        L_PrimsAllocated:;
        c.V0 = ps.ReadU32((uint)(c.S1 + 0x34)); // LW
        // The record index goes to +0x64 and the slot to +0x8C; later handlers rebuild the record
        // address from +0x64.
        ps.WriteU32((uint)(c.S1 + 0x64), c.S2); // SW
        ps.WriteU16((uint)(c.S1 + 0x8C), (ushort)c.S0); // SH
        // Bit 0x800000 in the flags word at +0x34 is set once the records are held.
        c.V0 = (uint)(c.V0 | c.V1); // OR
        ps.WriteU32((uint)(c.S1 + 0x34), c.V0); // SW
        c.V0 = (uint)(c.S3 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.S5); // ADDU
        c.V1 = 0x10u; // ADDIU
        // Claims the slot by writing 0x10 into its table entry.
        ps.WriteU16((uint)(c.V0), (ushort)c.V1); // SH
        c.V1 = 0x80040000u; // LUI
        // The pointer stored at 0x80040000 - 0x37B0 leads to 16-byte entries, one per entry index.
        // Halfwords +8 and +0xA of entry S4, plus the slot in A2, are passed to the function
        // stored at 0x80040000 - 0x37D4.
        c.V1 = ps.ReadU32((uint)(c.V1 - 0x37B0)); // LW
        c.V0 = (uint)(c.S4 << 4); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.A0 = ps.ReadU16((uint)(c.V0 + 0x8)); // LHU
        c.A1 = ps.ReadU16((uint)(c.V0 + 0xA)); // LHU
        c.V0 = 0x80040000u; // LUI
        c.V0 = ps.ReadU32((uint)(c.V0 - 0x37D4)); // LW
        c.A2 = c.S3; // OR
        c.RA = 0x801B296Cu; // JAL
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Record addresses are 0x80086FEC + index × 52: double, add, ×4, add, ×4 gives 52 × index,
        // so index 2 is 0x80087054.
        c.V0 = (uint)(c.S2 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.S2); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.S2); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V1 = 0x80080000u; // LUI
        c.V1 = (uint)(c.V1 + 0x6FECu); // ADDIU
        c.A2 = (uint)(c.V0 + c.V1); // ADDU
        // Records are numbered from 0 in list order and linked through the word at their offset 0;
        // this walk continues until that link is zero.
        if (c.A2 == 0) // BEQ
        {
            c.A3 = 0u; // ADDU
        }
        else
        {
            c.A3 = 0u; // ADDU
            // Colour bytes come from the slot number. For slot 10, bits 0–2 give 0x20, so T0 =
            // 0x21 and A1 = 0x2F; bits 3–4 give 0x10, so A0 = 0x91 and V1 = 0x9F; T1 is the slot
            // plus 0x1D0.
            c.T3 = 0x8u; // ADDIU
            c.T2 = 0x1Au; // ADDIU
            c.T1 = (uint)(c.S0 + 0x1D0u); // ADDIU
            c.V1 = c.S0; // ADDU
            c.V0 = (uint)(c.V1 & 0x7u); // ANDI
            c.V0 = (uint)(c.V0 << 4); // SLL
            c.T0 = (uint)(c.V0 | 0x1u); // ORI
            c.A1 = (uint)(c.V0 | 0xFu); // ORI
            c.V1 = (uint)(c.V1 & 0x18u); // ANDI
            c.V1 = (uint)(c.V1 << 1); // SLL
            c.A0 = (uint)(c.V1 | 0x81u); // ORI
            c.V1 = (uint)(c.V1 | 0x8Fu); // ORI
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only record 0 gets the slot-based fields and 6 at +0x32; each later record gets
                // 8 at +0x32.
                if (c.A3 == 0) // BEQ
                {
                    c.V0 = 0x6u; // ADDIU
                }
                else
                {
                    c.V0 = 0x6u; // ADDIU
                    ps.WriteU16((uint)(c.A2 + 0x32), (ushort)c.T3); // SH
                    goto L_NextPrim;
                }
                ps.WriteU16((uint)(c.A2 + 0x1A), (ushort)c.T2); // SH
                ps.WriteU16((uint)(c.A2 + 0xE), (ushort)c.T1); // SH
                ps.WriteU8((uint)(c.A2 + 0x24), (byte)c.T0); // SB
                ps.WriteU8((uint)(c.A2 + 0xC), (byte)c.T0); // SB
                ps.WriteU8((uint)(c.A2 + 0x30), (byte)c.A1); // SB
                ps.WriteU8((uint)(c.A2 + 0x18), (byte)c.A1); // SB
                ps.WriteU8((uint)(c.A2 + 0x19), (byte)c.A0); // SB
                ps.WriteU8((uint)(c.A2 + 0xD), (byte)c.A0); // SB
                ps.WriteU8((uint)(c.A2 + 0x31), (byte)c.V1); // SB
                ps.WriteU8((uint)(c.A2 + 0x25), (byte)c.V1); // SB
                ps.WriteU16((uint)(c.A2 + 0x32), (ushort)c.V0); // SH
                L_NextPrim:;
                // Every record in the list, record 0 included, gets 0x7E at +0x26.
                c.V0 = 0x7Eu; // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x26), (ushort)c.V0); // SH
                // Moves to the next record through the link word.
                c.A2 = ps.ReadU32((uint)(c.A2)); // LW
                if (c.A2 == 0) // BEQ
                {
                    break;
                }
                c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
            }
            c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
        }
        // Starts the motion: 0x8000 at +0x4, 0x4000 at +0xC, a 64-frame counter at +0x90 and a
        // signed step of -0x200 at +0x94.
        c.V0 = 0xFFFF8000u; // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x4), (ushort)c.V0); // SH
        c.V0 = 0x4000u; // ADDIU
        ps.WriteU32((uint)(c.S1 + 0xC), c.V0); // SW
        c.V0 = 0x40u; // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x90), (ushort)c.V0); // SH
        c.V0 = 0xFFFFFE00u; // ADDIU
        ps.WriteU32((uint)(c.S1 + 0x94), c.V0); // SW
        goto L_801B30AC;
        L_801B2A3C:;
        // Each frame, the signed step at +0x94 is added to +0xC and the counter at +0x90 is
        // lowered by one.
        c.V0 = ps.ReadU32((uint)(c.S1 + 0xC)); // LW
        c.V1 = ps.ReadU16((uint)(c.S1 + 0x90)); // LHU
        c.A0 = ps.ReadU32((uint)(c.S1 + 0x94)); // LW
        c.V1 = (uint)(c.V1 - 0x1u); // ADDIU
        c.V0 = (uint)(c.V0 + c.A0); // ADDU
        ps.WriteU16((uint)(c.S1 + 0x90), (ushort)c.V1); // SH
        c.V1 = (uint)(c.V1 & 0xFFFFu); // ANDI
        // When the counter reaches 0, it is reloaded with 0x40 and the step is negated. As a
        // result, +0xC moves 64 × 0x200 = 0x8000 one way, then the same distance back.
        if (c.V1 != 0) // BNE
        {
            ps.WriteU32((uint)(c.S1 + 0xC), c.V0); // SW
        }
        else
        {
            ps.WriteU32((uint)(c.S1 + 0xC), c.V0); // SW
            c.V0 = ps.ReadU32((uint)(c.S1 + 0x94)); // LW
            c.V1 = 0x40u; // ADDIU
            ps.WriteU16((uint)(c.S1 + 0x90), (ushort)c.V1); // SH
            c.V0 = (uint)(0x0u - c.V0); // SUBU
            ps.WriteU32((uint)(c.S1 + 0x94), c.V0); // SW
        }
        c.RA = 0x801B2A7Cu; // JAL
        // MoveEntity_nz1 runs after +0xC is updated, so it sees this frame's value.
        MoveEntity_nz1(c, m);
        // Rewrites 0x10 into the slot-table entry named by the sign-extended slot at +0x8C each
        // frame, keeping that slot marked.
        c.V0 = (uint)(short)ps.ReadU16((uint)(c.S1 + 0x8C)); // LH
        c.V1 = 0x10u; // ADDIU
        c.V0 = (uint)(c.V0 << 1); // SLL
        c.At = 0x801C0000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        ps.WriteU16((uint)(c.At + 0x2300), (ushort)c.V1); // SH
        goto L_801B30AC;
        L_801B2A9C:;
        // Calls the function stored at 0x80040000 - 0x37B8 with the entry index and 0x2000.
        c.S0 = c.S4 & 0xFFFFu; // ANDI
        c.A0 = c.S0; // OR
        c.V0 = 0x80040000u; // LUI
        c.V0 = ps.ReadU32((uint)(c.V0 - 0x37B8)); // LW
        c.A1 = 0x2000u; // ADDIU
        c.RA = 0x801B2AB8u; // JAL
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Indexes below 0x16 go on to the clear below. For larger ones, the next test against 0x14
        // fails, so every path reaches L_ClearVram with A1 zero.
        c.V0 = (uint)(c.S0 < 0x16u ? 1 : 0); // SLTIU
        if (c.V0 != 0) // BNE
        {
            c.A0 = (uint)(c.SP + 0x20u); // ADDIU
        }
        else
        {
            c.A0 = (uint)(c.SP + 0x20u); // ADDIU
            c.V0 = (uint)(c.S0 < 0x14u ? 1 : 0); // SLTIU
            if (c.V0 == 0) // BEQ
            {
                c.A1 = 0u; // ADDU
                goto L_ClearVram;
            }
            c.A1 = 0u; // ADDU
            c.At = 0x80090000u; // LUI
            c.At = (uint)(c.At + c.S0); // ADDU
            c.V0 = ps.ReadU8((uint)(c.At + 0x7964)); // LBU
            c.V0 = (uint)(c.V0 ^ 0x2u); // XORI
            c.At = 0x80090000u; // LUI
            c.At = (uint)(c.At + c.S0); // ADDU
            ps.WriteU8((uint)(c.At + 0x7964), (byte)c.V0); // SB
        }
        c.A1 = 0u; // ADDU
        L_ClearVram:;
        c.A2 = 0u; // ADDU
        c.A3 = 0u; // ADDU
        // Sets bit 0x10000 in the flags word at +0x34.
        c.V0 = ps.ReadU32((uint)(c.S1 + 0x34)); // LW
        c.V1 = 0x10000u; // LUI
        c.V0 = (uint)(c.V0 | c.V1); // OR
        ps.WriteU32((uint)(c.S1 + 0x34), c.V0); // SW
        // Builds four halfwords at SP+0x20 (0, 0x100, 0x40, 0x10) and passes their address to
        // ClearImage with zero in A1–A3.
        c.V0 = 0x100u; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x22), (ushort)c.V0); // SH
        c.V0 = 0x40u; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x24), (ushort)c.V0); // SH
        c.V0 = 0x10u; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x20), (ushort)0); // SH
        ps.WriteU16((uint)(c.SP + 0x26), (ushort)c.V0); // SH
        c.RA = 0x801B2B2Cu; // JAL
        SoTN_main.ClearImage(c, m);
        c.A3 = 0x0u; // ADDIU
        c.T0 = 0x10u; // ADDIU
        c.A0 = 0x80u; // ADDIU
        // A2 starts at record 0, found from the index at +0x64; the loop below visits exactly
        // three records, A3 = 0, 1 and 2.
        c.V1 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        c.A1 = 0xA7u; // ADDIU
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V1 = 0x80080000u; // LUI
        c.V1 = (uint)(c.V1 + 0x6FECu); // ADDIU
        c.A2 = (uint)(c.V0 + c.V1); // ADDU
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record 0 gets 6 at +7, fixed fields and 8 at +0x32. Records 1 and 2 get 3 at +7, all
            // four corners at (0x80, 0xA7) and 0x11 at +0x32.
            if (c.A3 != 0) // BNE
            {
                c.V0 = 0x3u; // ADDIU
            }
            else
            {
                c.V0 = 0x3u; // ADDIU
                c.V0 = 0x6u; // ADDIU
                ps.WriteU8((uint)(c.A2 + 0x7), (byte)c.V0); // SB
                c.V0 = 0xA0u; // ADDIU
                ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.V0); // SH
                c.V0 = 0xF0u; // ADDIU
                ps.WriteU8((uint)(c.A2 + 0x18), (byte)c.V0); // SB
                c.V0 = 0x1A1u; // ADDIU
                ps.WriteU16((uint)(c.A2 + 0xE), (ushort)c.V0); // SH
                c.V0 = 0x1FEu; // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x26), (ushort)c.V0); // SH
                c.V0 = 0x8u; // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x1A), (ushort)c.T0); // SH
                ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.T0); // SH
                ps.WriteU8((uint)(c.A2 + 0xC), (byte)0u); // SB
                ps.WriteU8((uint)(c.A2 + 0xD), (byte)0u); // SB
                ps.WriteU8((uint)(c.A2 + 0x19), (byte)c.T0); // SB
                goto L_StorePrimDrawMode;
            }
            ps.WriteU8((uint)(c.A2 + 0x7), (byte)c.V0); // SB
            c.V0 = 0x1u; // ADDIU
            ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.A1); // SH
            ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.A1); // SH
            ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.A1); // SH
            ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.A1); // SH
            ps.WriteU8((uint)(c.A2 + 0x28), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x1C), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x10), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x4), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x29), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x1D), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x11), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x5), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x2A), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x1E), (byte)0u); // SB
            ps.WriteU8((uint)(c.A2 + 0x12), (byte)0u); // SB
            // Record 1 gets 0x80 in the bytes at +0x2A, +0x1E, +0x12 and +6, while record 2 gets
            // it in +0x29, +0x1D, +0x11 and +5; the rest of those bytes stay zero.
            if (c.A3 != c.V0) // BNE
            {
                ps.WriteU8((uint)(c.A2 + 0x6), (byte)0u); // SB
            }
            else
            {
                ps.WriteU8((uint)(c.A2 + 0x6), (byte)0u); // SB
                ps.WriteU8((uint)(c.A2 + 0x2A), (byte)c.A0); // SB
                ps.WriteU8((uint)(c.A2 + 0x1E), (byte)c.A0); // SB
                ps.WriteU8((uint)(c.A2 + 0x12), (byte)c.A0); // SB
                ps.WriteU8((uint)(c.A2 + 0x6), (byte)c.A0); // SB
                goto L_SetPrimMode;
            }
            ps.WriteU8((uint)(c.A2 + 0x29), (byte)c.A0); // SB
            ps.WriteU8((uint)(c.A2 + 0x1D), (byte)c.A0); // SB
            ps.WriteU8((uint)(c.A2 + 0x11), (byte)c.A0); // SB
            ps.WriteU8((uint)(c.A2 + 0x5), (byte)c.A0); // SB
            L_SetPrimMode:;
            c.V0 = 0x1FDu; // ADDIU
            ps.WriteU16((uint)(c.A2 + 0x26), (ushort)c.V0); // SH
            c.V0 = 0x11u; // ADDIU
            L_StorePrimDrawMode:;
            ps.WriteU16((uint)(c.A2 + 0x32), (ushort)c.V0); // SH
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
            c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0); // SLTI
        } while (c.V0 != 0); // BNE
        // Advances the step through L_StoreStep, so the next frame runs the following handler.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        goto L_StoreStep;
        L_801B2C5C:;
        c.S0 = 0u; // ADDU
        // S3 is the buffer at 0x8007EFE4. The 0xC00 bytes cleared equal 0xC0 × 0x10, the two sizes
        // later passed to BlitChar_nz1 and LoadTPage.
        c.S3 = 0x80080000u; // LUI
        c.S3 = (uint)(c.S3 - 0x101Cu); // ADDIU
        c.V0 = c.S3; // ADDU
        c.A0 = 0x80180000u; // LUI
        // A0 starts at the text whose address is stored at 0x80181C0C.
        c.A0 = ps.ReadU32((uint)(c.A0 + 0x1C0C)); // LW
        c.A3 = 0xBFFu; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x28), (ushort)0); // SH
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps.WriteU8((uint)(c.V0), (byte)0u); // SB
            c.A3 = (uint)(c.A3 - 0x1u); // ADDIU
            // A3 counts from 0xBFF down to -1, so the store runs 0xC00 times.
            if ((int)c.A3 < 0) // BLTZ
            {
                break;
            }
            c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        }
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        // The halfword at SP+0x28 is passed to BlitChar_nz1 by address and read back after the
        // loop; it starts at 0.
        ps.WriteU16((uint)(c.SP + 0x28), (ushort)0); // SH
        c.S2 = (uint)(c.S4 << 4); // SLL
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A zero byte ends the current text, and S0 records whether the second text has
            // already been started.
            c.V0 = ps.ReadU8((uint)(c.A0)); // LBU
            if (c.V0 != 0) // BNE
            {
                c.A1 = (uint)(c.SP + 0x28u); // ADDIU
            }
            else
            {
                c.A1 = (uint)(c.SP + 0x28u); // ADDIU
                // When the first text ends, S0 becomes 1 and A0 switches to the text address in
                // word 0 of entry S4's 16-byte table entry; a zero byte in that text ends the
                // loop.
                if (c.S0 != 0) // BNE
                {
                    c.S0 = 0x1u; // ADDIU
                    break;
                }
                c.S0 = 0x1u; // ADDIU
                c.V0 = 0x80040000u; // LUI
                c.V0 = ps.ReadU32((uint)(c.V0 - 0x37B0)); // LW
                c.V0 = (uint)(c.S2 + c.V0); // ADDU
                c.A0 = ps.ReadU32((uint)(c.V0)); // LW
                continue;
            }
            c.A2 = c.S3; // ADDU
            c.A3 = 0xC0u; // ADDIU
            c.RA = 0x801B2CD4u; // JAL
            // BlitChar_nz1 receives the text pointer, the cursor address, the buffer and 0xC0, and
            // returns in V0 the text pointer to continue from.
            BlitChar_nz1(c, m);
            c.A0 = c.V0; // OR
        }
        c.A0 = c.S3; // ADDU
        c.A1 = 0x0u; // ADDIU
        c.A2 = 0x0u; // ADDIU
        c.A3 = 0x0u; // ADDIU
        c.V0 = 0x100u; // ADDIU
        // The words at SP+0x10, 0x14 and 0x18 (0x100, 0x180, 0x10) carry LoadTPage's arguments
        // beyond A0–A3.
        ps.WriteU32((uint)(c.SP + 0x10), c.V0); // SW
        c.V0 = 0x180u; // ADDIU
        ps.WriteU32((uint)(c.SP + 0x14), c.V0); // SW
        c.V0 = 0x10u; // ADDIU
        ps.WriteU32((uint)(c.SP + 0x18), c.V0); // SW
        c.RA = 0x801B2D08u; // JAL
        SoTN_main.LoadTPage(c, m);
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
        // Clears the counter at +0x7C, keeps the final cursor value at +0x7E and advances the
        // step.
        ps.WriteU16((uint)(c.S1 + 0x7C), (ushort)0); // SH
        c.V1 = ps.ReadU16((uint)(c.SP + 0x28)); // LHU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x7E), (ushort)c.V1); // SH
        ps.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0); // SH
        goto L_801B30AC;
        L_801B2D24:;
        // This handler and the next start at record 1: the load reads the link word of record 0
        // rather than computing its address.
        c.V1 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        c.A3 = 0x0u; // ADDIU
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.At = 0x80080000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        c.A2 = ps.ReadU32((uint)(c.At + 0x6FECu)); // LW
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record 1 moves its +0x20 and +0x2C corners 3 units outward and its vertical pair by
            // -4 and +2. Record 2 does the same on +0x8 and +0x14 with -2 and +4.
            if (c.A3 == 0) // BNE
            {
                c.A0 = ps.ReadU16((uint)(c.A2 + 0x16)); // LHU
                c.A1 = ps.ReadU16((uint)(c.A2 + 0x2E)); // LHU
                c.V0 = ps.ReadU16((uint)(c.A2 + 0x20)); // LHU
                c.V1 = ps.ReadU16((uint)(c.A2 + 0x2C)); // LHU
                c.A0 = (uint)(c.A0 - 0x4u); // ADDIU
                c.A1 = (uint)(c.A1 + 0x2u); // ADDIU
                c.V0 = (uint)(c.V0 - 0x3u); // ADDIU
                c.V1 = (uint)(c.V1 + 0x3u); // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.V1); // SH
            }
            else
            {
                c.A0 = ps.ReadU16((uint)(c.A2 + 0x16)); // LHU
                c.A1 = ps.ReadU16((uint)(c.A2 + 0x2E)); // LHU
                c.V0 = ps.ReadU16((uint)(c.A2 + 0x8)); // LHU
                c.V1 = ps.ReadU16((uint)(c.A2 + 0x14)); // LHU
                c.A0 = (uint)(c.A0 - 0x2u); // ADDIU
                c.A1 = (uint)(c.A1 + 0x4u); // ADDIU
                c.V0 = (uint)(c.V0 - 0x3u); // ADDIU
                c.V1 = (uint)(c.V1 + 0x3u); // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.V1); // SH
            }
            // Both records copy the new values into +0xA and +0x22, so paired corners stay equal.
            ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.A0); // SH
            ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.A1); // SH
            ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.A1); // SH
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
            c.V0 = (uint)((int)c.A3 < 0x2 ? 1 : 0); // SLTI
        } while (c.V0 != 0); // BNE
        // Shares the timer below with the next handler: eight frames here, then the step advances.
        goto L_AdvanceTimer;
        L_801B2DD4:;
        // t is the counter at +0x7C, which goes from 0 to 7 during this step.
        c.A3 = 0u; // ADDU
        c.A2 = 0x92490000u; // LUI
        c.A1 = ps.ReadU16((uint)(c.S1 + 0x7C)); // LHU
        c.A2 = (uint)(c.A2 | 0x2493u); // ORI
        // V1 = (t + 1) × 12, which gives T1 = 0x80 - V1 and T0 = 0x80 + V1; at t = 0 these are
        // 0x74 and 0x8C.
        c.V0 = (uint)(c.A1 + 0x1u); // ADDIU
        c.V1 = (uint)(c.V0 << 1); // SLL
        c.V1 = (uint)(c.V1 + c.V0); // ADDU
        c.V1 = (uint)(c.V1 << 2); // SLL
        // A0 = t × 120, computed as ×16, minus t, then ×8.
        c.A0 = (uint)(c.A1 << 4); // SLL
        c.A0 = (uint)(c.A0 - c.A1); // SUBU
        c.A0 = (uint)(c.A0 << 3); // SLL
        // Taking the high word of A0 × 0x92492493, adding A0, shifting right 2 and subtracting the
        // sign bit divides A0 by 7 toward zero: t = 3 gives 360 / 7 = 51.
        long mult0 = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)mult0; c.HI = (uint)((ulong)mult0 >> 32);
        c.V0 = 0x80u; // ADDIU
        c.T1 = (uint)(c.V0 - c.V1); // SUBU
        c.T0 = (uint)(c.V1 + 0x80u); // ADDIU
        c.V1 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        // A1 = 2t is the byte offset into four 8-entry halfword tables at 0x80181C10, 0x80181C20,
        // 0x80181C30 and 0x80181C40.
        c.A1 = (uint)(c.A1 << 1); // SLL
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.At = 0x80080000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        c.A2 = ps.ReadU32((uint)(c.At + 0x6FECu)); // LW
        c.V0 = c.HI; // MFHI
        c.V0 = (uint)(c.V0 + c.A0); // ADDU
        c.V0 = (uint)((int)c.V0 >> 2); // SRA
        c.A0 = (uint)((int)c.A0 >> 31); // SRA
        c.A0 = (uint)(c.V0 - c.A0); // SUBU
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record 1 takes T1 and T0 and the tables at 0x80181C20 and 0x80181C10; records 2 and
            // 3 take the swapped corners and the tables at 0x80181C30 and 0x80181C40. At t = 7, A0
            // = 120, so 0x68 + A0 = 0xE0 = T0 and 0x98 - A0 = 0x20 = T1.
            if (c.A3 != 0) // BNE
            {
                c.V0 = (uint)(c.A0 + 0x68u); // ADDIU
            }
            else
            {
                c.V0 = (uint)(c.A0 + 0x68u); // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.V0); // SH
                c.V0 = 0x98u; // ADDIU
                c.V0 = (uint)(c.V0 - c.A0); // SUBU
                ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.T1); // SH
                ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.T0); // SH
                ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.V0); // SH
                c.At = 0x80180000u; // LUI
                c.At = (uint)(c.At + c.A1); // ADDU
                c.V0 = ps.ReadU16((uint)(c.At + 0x1C20)); // LHU
                c.V0 = (uint)(c.V0 + 0xA7u); // ADDIU
                ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.V0); // SH
                c.V0 = ps.ReadU8((uint)(c.A2 + 0x2A)); // LBU
                c.At = 0x80180000u; // LUI
                c.At = (uint)(c.At + c.A1); // ADDU
                c.V1 = ps.ReadU16((uint)(c.At + 0x1C10)); // LHU
                // Each frame lowers one pair of colour bytes by 0x10, and the byte store wraps
                // below zero.
                c.V0 = (uint)(c.V0 - 0x10u); // ADDIU
                c.V1 = (uint)(c.V1 + 0xA7u); // ADDIU
                ps.WriteU8((uint)(c.A2 + 0x2A), (byte)c.V0); // SB
                ps.WriteU8((uint)(c.A2 + 0x1E), (byte)c.V0); // SB
                goto L_StoreTextureV;
            }
            ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.V0); // SH
            c.V0 = 0x98u; // ADDIU
            c.V0 = (uint)(c.V0 - c.A0); // SUBU
            ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.V0); // SH
            ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.T1); // SH
            ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.T0); // SH
            c.At = 0x80180000u; // LUI
            c.At = (uint)(c.At + c.A1); // ADDU
            c.V0 = ps.ReadU16((uint)(c.At + 0x1C30)); // LHU
            c.V0 = (uint)(c.V0 + 0xA7u); // ADDIU
            ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.V0); // SH
            ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.V0); // SH
            c.V0 = ps.ReadU8((uint)(c.A2 + 0x11)); // LBU
            c.At = 0x80180000u; // LUI
            c.At = (uint)(c.At + c.A1); // ADDU
            c.V1 = ps.ReadU16((uint)(c.At + 0x1C40)); // LHU
            c.V0 = (uint)(c.V0 - 0x10u); // ADDIU
            c.V1 = (uint)(c.V1 + 0xA7u); // ADDIU
            ps.WriteU8((uint)(c.A2 + 0x11), (byte)c.V0); // SB
            ps.WriteU8((uint)(c.A2 + 0x5), (byte)c.V0); // SB
            L_StoreTextureV:;
            ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.V1); // SH
            ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.V1); // SH
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
            // Three records are changed, starting from record 1.
            c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0); // SLTI
        } while (c.V0 != 0); // BNE
        L_AdvanceTimer:;
        // The counter at +0x7C climbs each frame; when it reaches 8, it resets to 0 and the step
        // rises, so steps using this timer last eight frames.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x7C)); // LHU
        c.V1 = 0x8u; // ADDIU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x7C), (ushort)c.V0); // SH
        c.V0 = (uint)(c.V0 & 0xFFFFu); // ANDI
        if (c.V0 != c.V1) // BNE
        {
            goto L_801B30AC;
        }
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
        ps.WriteU16((uint)(c.S1 + 0x7C), (ushort)0); // SH
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        // Shared store for handlers that advance the step.
        L_StoreStep:;
        ps.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0); // SH
        goto L_801B30AC;
        L_801B2F4C:;
        // Record 0 gets 0 at +0x32, and its +0x8 becomes 0x80 minus the cursor value kept at
        // +0x7E.
        c.V1 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V1 = 0x80080000u; // LUI
        c.V1 = (uint)(c.V1 + 0x6FECu); // ADDIU
        c.A2 = (uint)(c.V0 + c.V1); // ADDU
        c.V1 = ps.ReadU16((uint)(c.S1 + 0x7E)); // LHU
        c.V0 = 0x80u; // ADDIU
        ps.WriteU16((uint)(c.A2 + 0x32), (ushort)0); // SH
        c.V0 = (uint)(c.V0 - c.V1); // SUBU
        ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.V0); // SH
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x7C)); // LHU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x7C), (ushort)c.V0); // SH
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x7C)); // LHU
        // The counter restarted at 0, so the entity is destroyed on the frame it reaches 0x61, the
        // 97th frame of this step.
        c.V0 = (uint)((c.V0 < 0x61u) ? 1 : 0); // SLTIU
        if (c.V0 != 0) // BNE
        {
            goto L_801B30AC;
        }
        L_Destroy:;
        // DestroyEntity_nz1 gets the entity in A0, and the method then leaves through L_Return.
        c.A0 = c.S1; // OR
        c.RA = 0x801B2FB4u; // JAL
        DestroyEntity_nz1(c, m);
        goto L_Return;
        // Reached from the search in the shared tail with A2 at a record holding 8 at +0x32. It
        // sets that record up as a box 12 units wide and 12 high around an offset from the entity.
        L_Sparkle:;
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 0x1Au; // ADDIU
        ps.WriteU16((uint)(c.A2 + 0x1A), (ushort)c.V0); // SH
        c.V0 = 0x1B1u; // ADDIU
        ps.WriteU16((uint)(c.A2 + 0xE), (ushort)c.V0); // SH
        c.V0 = 0x10u; // ADDIU
        ps.WriteU8((uint)(c.A2 + 0x30), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x18), (byte)c.V0); // SB
        c.V0 = 0x50u; // ADDIU
        ps.WriteU8((uint)(c.A2 + 0x19), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0xD), (byte)c.V0); // SB
        c.V0 = 0x60u; // ADDIU
        ps.WriteU8((uint)(c.A2 + 0x24), (byte)0u); // SB
        ps.WriteU8((uint)(c.A2 + 0xC), (byte)0u); // SB
        ps.WriteU8((uint)(c.A2 + 0x31), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x25), (byte)c.V0); // SB
        // The low three bits of +0x82 pick one of eight halfword offsets from the tables at
        // 0x80181C50 and 0x80181C60, added to the entity's halfwords at +0x2 and +0x6.
        c.V1 = ps.ReadU16((uint)(c.S1 + 0x82)); // LHU
        c.S0 = ps.ReadU16((uint)(c.S1 + 0x2)); // LHU
        c.V1 = (uint)(c.V1 & 0x7u); // ANDI
        c.V1 = (uint)(c.V1 << 1); // SLL
        c.At = 0x80180000u; // LUI
        c.At = (uint)(c.At + c.V1); // ADDU
        c.V0 = ps.ReadU16((uint)(c.At + 0x1C50)); // LHU
        c.V0 = (uint)(c.S0 + c.V0); // ADDU
        // Corners sit 6 units to either side: with +0x2 = 0x80 and an offset of 4, x spans 0x7E to
        // 0x8A.
        c.A0 = (uint)(c.V0 - 0x6u); // ADDIU
        c.V0 = (uint)(c.V0 + 0x6u); // ADDIU
        ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.A0); // SH
        ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.A0); // SH
        ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.V0); // SH
        ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.V0); // SH
        c.S0 = ps.ReadU16((uint)(c.S1 + 0x6)); // LHU
        c.At = 0x80180000u; // LUI
        c.At = (uint)(c.At + c.V1); // ADDU
        c.V1 = ps.ReadU16((uint)(c.At + 0x1C60)); // LHU
        c.V0 = 0x80u; // ADDIU
        ps.WriteU8((uint)(c.A2 + 0x28), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x1C), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x10), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x4), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x29), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x1D), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x11), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x5), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x2A), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x1E), (byte)c.V0); // SB
        c.V1 = (uint)(c.S0 + c.V1); // ADDU
        c.A0 = (uint)(c.V1 - 0x6u); // ADDIU
        c.V1 = (uint)(c.V1 + 0x6u); // ADDIU
        ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.A0); // SH
        ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.A0); // SH
        ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.V1); // SH
        ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.V1); // SH
        ps.WriteU8((uint)(c.A2 + 0x12), (byte)c.V0); // SB
        ps.WriteU8((uint)(c.A2 + 0x6), (byte)c.V0); // SB
        c.V0 = 0x7Fu; // ADDIU
        // 0x7F at +0x26, a zero age byte at +0x13 and 0x37 at +0x32 set the record up for the
        // update loop, which counts its age.
        ps.WriteU16((uint)(c.A2 + 0x26), (ushort)c.V0); // SH
        c.V0 = 0x37u; // ADDIU
        ps.WriteU8((uint)(c.A2 + 0x13), (byte)0u); // SB
        ps.WriteU16((uint)(c.A2 + 0x32), (ushort)c.V0); // SH
        goto L_ResetSparkleTimer;
        L_801B30AC:;
        // Every handler that ends here runs the record update below. Steps 0 and 1 first blink the
        // entity and may start a new L_Sparkle record.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x2C)); // LHU
        c.V0 = (uint)((c.V0 < 0x2u) ? 1 : 0); // SLTIU
        if (c.V0 == 0) // BEQ
        {
            goto L_UpdateSparkles;
        }
        c.A1 = 0x80040000u; // LUI
        // BlinkItem_nz1 gets the entity and the halfword at 0x80040000 - 0x3668.
        c.A1 = ps.ReadU16((uint)(c.A1 - 0x3668)); // LHU
        c.A0 = c.S1; // OR
        c.RA = 0x801B30D0u; // JAL
        BlinkItem_nz1(c, m);
        c.V0 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        // Following three links (A3 = 2, 1, 0) moves A2 from record 0 to record 3, leaving records
        // 0–2 out.
        c.A3 = 0x2u; // ADDIU
        c.V1 = (uint)(c.V0 << 1); // SLL
        c.V1 = (uint)(c.V1 + c.V0); // ADDU
        c.V1 = (uint)(c.V1 << 2); // SLL
        c.V1 = (uint)(c.V1 + c.V0); // ADDU
        c.V1 = (uint)(c.V1 << 2); // SLL
        c.V0 = 0x80080000u; // LUI
        c.V0 = (uint)(c.V0 + 0x6FECu); // ADDIU
        c.A2 = (uint)(c.V1 + c.V0); // ADDU
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.A3 = (uint)(c.A3 - 0x1u); // ADDIU
        } while ((int)c.A3 >= 0); // BGEZ
        // While +0x80 is nonzero it is only decremented. At 0 a record is sought and the timer is
        // set to 4, so an attempt happens every fifth frame: 0, 4, 3, 2, 1, 0.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x80)); // LHU
        if (c.V0 != 0) // BNE
        {
            c.A3 = 0u; // ADDU
            goto L_DecSparkleTimer;
        }
        c.A3 = 0u; // ADDU
        c.V1 = 0x8u; // ADDIU
        // Looks at up to four records from record 3 for 8 at +0x32; the first match goes to
        // L_Sparkle, and with no match the timer resets anyway.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16((uint)(c.A2 + 0x32)); // LHU
            if (c.V0 == c.V1) // BEQ
            {
                c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
                goto L_Sparkle;
            }
            c.A3 = (uint)(c.A3 + 0x1u); // ADDIU
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.V0 = (uint)((int)c.A3 < 0x4 ? 1 : 0); // SLTI
        } while (c.V0 != 0); // BNE
        L_ResetSparkleTimer:;
        // Reloads +0x80 with 4 and advances +0x82, which picks the next offset pair for the next
        // record.
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x82)); // LHU
        c.V1 = 0x4u; // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V1); // SH
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x82), (ushort)c.V0); // SH
        goto L_UpdateSparkles;
        L_DecSparkleTimer:;
        c.V0 = ps.ReadU16((uint)(c.S1 + 0x80)); // LHU
        c.V0 = (uint)(c.V0 - 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V0); // SH
        L_UpdateSparkles:;
        // Walks from record 3 to the end of the list; records holding 8 at +0x32 are skipped.
        c.V0 = ps.ReadU32((uint)(c.S1 + 0x64)); // LW
        c.A3 = 0x2u; // ADDIU
        c.V1 = (uint)(c.V0 << 1); // SLL
        c.V1 = (uint)(c.V1 + c.V0); // ADDU
        c.V1 = (uint)(c.V1 << 2); // SLL
        c.V1 = (uint)(c.V1 + c.V0); // ADDU
        c.V1 = (uint)(c.V1 << 2); // SLL
        c.V0 = 0x80080000u; // LUI
        c.V0 = (uint)(c.V0 + 0x6FECu); // ADDIU
        c.A2 = (uint)(c.V1 + c.V0); // ADDU
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            c.A3 = (uint)(c.A3 - 0x1u); // ADDIU
        } while ((int)c.A3 >= 0); // BGEZ
        if (c.A2 == 0) // BEQ
        {
            c.A3 = 0x8u; // ADDIU
        }
        else
        {
            c.A3 = 0x8u; // ADDIU
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16((uint)(c.A2 + 0x32)); // LHU
                if (c.V0 != c.A3) // BEQ
                {
                    c.V0 = ps.ReadU8((uint)(c.A2 + 0x13)); // LBU
                    c.V0 = (uint)(c.V0 & 0x3u); // ANDI
                    // When the age at +0x13 is not a multiple of 4, +0x16 and +0x2E drop by one
                    // while +0xA and +0x22 take their old values. On multiples of 4, +0x2E and
                    // +0x22 drop by 2, +0x20 rises by one with +0x8 taking its old value, and
                    // +0x2C drops by one with +0x14 taking its old value.
                    if (c.V0 != 0) // BEQ
                    {
                        c.V1 = ps.ReadU16((uint)(c.A2 + 0x16)); // LHU
                        c.A0 = ps.ReadU16((uint)(c.A2 + 0x2E)); // LHU
                        c.V0 = (uint)(c.V1 - 0x1u); // ADDIU
                        ps.WriteU16((uint)(c.A2 + 0x16), (ushort)c.V0); // SH
                        c.V0 = (uint)(c.A0 - 0x1u); // ADDIU
                        ps.WriteU16((uint)(c.A2 + 0xA), (ushort)c.V1); // SH
                        ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.V0); // SH
                        ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.A0); // SH
                    }
                    else
                    {
                        c.V0 = ps.ReadU16((uint)(c.A2 + 0x2E)); // LHU
                        c.V1 = ps.ReadU16((uint)(c.A2 + 0x20)); // LHU
                        c.A0 = ps.ReadU16((uint)(c.A2 + 0x2C)); // LHU
                        c.V0 = (uint)(c.V0 - 0x2u); // ADDIU
                        ps.WriteU16((uint)(c.A2 + 0x2E), (ushort)c.V0); // SH
                        ps.WriteU16((uint)(c.A2 + 0x22), (ushort)c.V0); // SH
                        c.V0 = (uint)(c.V1 + 0x1u); // ADDIU
                        ps.WriteU16((uint)(c.A2 + 0x20), (ushort)c.V0); // SH
                        c.V0 = (uint)(c.A0 - 0x1u); // ADDIU
                        ps.WriteU16((uint)(c.A2 + 0x8), (ushort)c.V1); // SH
                        ps.WriteU16((uint)(c.A2 + 0x2C), (ushort)c.V0); // SH
                        ps.WriteU16((uint)(c.A2 + 0x14), (ushort)c.A0); // SH
                    }
                    // All twelve colour bytes fall by 6 per frame and the age rises by one;
                    // starting from 0x80, 17 frames leave 0x80 - 102 = 26.
                    c.V1 = ps.ReadU8((uint)(c.A2 + 0x28)); // LBU
                    c.A0 = ps.ReadU8((uint)(c.A2 + 0x29)); // LBU
                    c.V0 = ps.ReadU8((uint)(c.A2 + 0x13)); // LBU
                    c.V1 = (uint)(c.V1 - 0x6u); // ADDIU
                    c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
                    ps.WriteU8((uint)(c.A2 + 0x13), (byte)c.V0); // SB
                    c.V0 = ps.ReadU8((uint)(c.A2 + 0x2A)); // LBU
                    c.A1 = ps.ReadU8((uint)(c.A2 + 0x13)); // LBU
                    c.A0 = (uint)(c.A0 - 0x6u); // ADDIU
                    ps.WriteU8((uint)(c.A2 + 0x28), (byte)c.V1); // SB
                    ps.WriteU8((uint)(c.A2 + 0x1C), (byte)c.V1); // SB
                    ps.WriteU8((uint)(c.A2 + 0x10), (byte)c.V1); // SB
                    ps.WriteU8((uint)(c.A2 + 0x4), (byte)c.V1); // SB
                    ps.WriteU8((uint)(c.A2 + 0x29), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A2 + 0x1D), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A2 + 0x11), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A2 + 0x5), (byte)c.A0); // SB
                    c.V0 = (uint)(c.V0 - 0x6u); // ADDIU
                    // Once the age reaches 0x11, the record gets 8 at +0x32 again and becomes
                    // available to the search.
                    c.A1 = (uint)((c.A1 < 0x11u) ? 1 : 0); // SLTIU
                    ps.WriteU8((uint)(c.A2 + 0x2A), (byte)c.V0); // SB
                    ps.WriteU8((uint)(c.A2 + 0x1E), (byte)c.V0); // SB
                    ps.WriteU8((uint)(c.A2 + 0x12), (byte)c.V0); // SB
                    if (c.A1 != 0) // BNE
                    {
                        ps.WriteU8((uint)(c.A2 + 0x6), (byte)c.V0); // SB
                    }
                    else
                    {
                        ps.WriteU8((uint)(c.A2 + 0x6), (byte)c.V0); // SB
                        ps.WriteU16((uint)(c.A2 + 0x32), (ushort)c.A3); // SH
                    }
                }
                c.A2 = ps.ReadU32((uint)(c.A2)); // LW
            } while (c.A2 != 0); // BNE
        }
        L_Return:;
        // Restores RA and S0–S5 from the frame and releases its 0x50 bytes.
        c.RA = ps.ReadU32((uint)(c.SP + 0x48)); // LW
        c.S5 = ps.ReadU32((uint)(c.SP + 0x44)); // LW
        c.S4 = ps.ReadU32((uint)(c.SP + 0x40)); // LW
        c.S3 = ps.ReadU32((uint)(c.SP + 0x3C)); // LW
        c.S2 = ps.ReadU32((uint)(c.SP + 0x38)); // LW
        c.S1 = ps.ReadU32((uint)(c.SP + 0x34)); // LW
        c.S0 = ps.ReadU32((uint)(c.SP + 0x30)); // LW
        c.SP = (uint)(c.SP + 0x50); // ADDIU
        return;
        L_801B3428:;
        // This group works on the record addressed by S0. It initialises from 0x80180B34, then
        // sets bit 0x10000 and toggles bit 0x8000000 in +0x34.
        c.A0 = 0x80180000u; // LUI
        c.A0 = (uint)(c.A0 + 0xB34u); // ADDIU
        c.RA = 0x801B3438u; // JAL
        InitializeEntity_nz1(c, m);
        c.V1 = 0x10000u; // LUI
        c.V0 = ps.ReadU32((uint)(c.S0 + 0x34)); // LW
        c.A0 = ps.ReadU16((uint)(c.S0 + 0x30)); // LHU
        c.V0 = (uint)(c.V0 | c.V1); // OR
        c.V1 = 0x8000000u; // LUI
        c.V0 = (uint)(c.V0 ^ c.V1); // XOR
        // A zero at +0x30 is replaced by 0x60; the last handler compares its counter against this
        // limit.
        if (c.A0 != 0) // BNE
        {
            ps.WriteU32((uint)(c.S0 + 0x34), c.V0); // SW
        }
        else
        {
            ps.WriteU32((uint)(c.S0 + 0x34), c.V0); // SW
            c.V0 = 0x60u; // ADDIU
            ps.WriteU16((uint)(c.S0 + 0x30), (ushort)c.V0); // SH
        }
        c.A0 = 0x4u; // ADDIU
        c.V0 = 0x80040000u; // LUI
        // Uses the same allocator as the first group but with A1 = 3; a result of -1 clears the
        // step and returns.
        c.V0 = ps.ReadU32((uint)(c.V0 - 0x3848)); // LW
        c.A1 = 0x3u; // ADDIU
        c.RA = 0x801B3478u; // JAL
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16); // SLL
        c.A0 = (uint)((int)c.V0 >> 16); // SRA
        c.V0 = 0xFFFFFFFFu; // ADDIU
        if (c.A0 != c.V0) // BNE
        {
            c.V0 = (uint)(c.A0 << 1); // SLL
        }
        else
        {
            c.V0 = (uint)(c.A0 << 1); // SLL
            ps.WriteU16((uint)(c.S0 + 0x2C), (ushort)0); // SH
            goto L_BoxReturn;
        }
        c.V0 = (uint)(c.V0 + c.A0); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.A0); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V1 = 0x80080000u; // LUI
        c.V1 = (uint)(c.V1 + 0x6FECu); // ADDIU
        c.A1 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = ps.ReadU32((uint)(c.S0 + 0x34)); // LW
        c.V1 = 0x800000u; // LUI
        // Stores the record index, sets 0x800000 in +0x34 and writes 8 at +0x32 in every record of
        // the list.
        ps.WriteU32((uint)(c.S0 + 0x64), c.A0); // SW
        c.V0 = (uint)(c.V0 | c.V1); // OR
        if (c.A1 == 0) // BEQ
        {
            ps.WriteU32((uint)(c.S0 + 0x34), c.V0); // SW
        }
        else
        {
            ps.WriteU32((uint)(c.S0 + 0x34), c.V0); // SW
            c.V0 = 0x8u; // ADDIU
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU16((uint)(c.A1 + 0x32), (ushort)c.V0); // SH
                c.A1 = ps.ReadU32((uint)(c.A1)); // LW
            } while (c.A1 != 0); // BNE
        }
        // The word at +0x7C points to byte data. Its first two bytes become W at +0x80 and H at
        // +0x82, and the pointer moves past them to the text.
        c.A0 = ps.ReadU32((uint)(c.S0 + 0x7C)); // LW
        c.V0 = ps.ReadU8((uint)(c.A0)); // LBU
        ps.WriteU16((uint)(c.S0 + 0x80), (ushort)c.V0); // SH
        c.V0 = ps.ReadU32((uint)(c.S0 + 0x7C)); // LW
        c.V1 = ps.ReadU8((uint)(c.A0 + 0x1)); // LBU
        c.V0 = (uint)(c.V0 + 0x2u); // ADDIU
        ps.WriteU32((uint)(c.S0 + 0x7C), c.V0); // SW
        ps.WriteU16((uint)(c.S0 + 0x82), (ushort)c.V1); // SH
        goto L_BoxReturn;
        L_801B350C:;
        c.A0 = (uint)(c.SP + 0x20u); // ADDIU
        c.A1 = 0u; // ADDU
        c.A2 = 0u; // ADDU
        // ClearImage gets halfwords 0, 0x180, 0x40 and H at SP+0x20.
        c.V0 = 0x180u; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x22), (ushort)c.V0); // SH
        c.V0 = 0x40u; // ADDIU
        ps.WriteU16((uint)(c.SP + 0x20), (ushort)0); // SH
        ps.WriteU16((uint)(c.SP + 0x24), (ushort)c.V0); // SH
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
        c.A3 = 0u; // ADDU
        ps.WriteU16((uint)(c.SP + 0x26), (ushort)c.V0); // SH
        c.RA = 0x801B353Cu; // JAL
        SoTN_main.ClearImage(c, m);
        c.V1 = ps.ReadU32((uint)(c.S0 + 0x64)); // LW
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V1 = 0x80080000u; // LUI
        c.V1 = (uint)(c.V1 + 0x6FECu); // ADDIU
        c.A1 = (uint)(c.V0 + c.V1); // ADDU
        if (c.A1 == 0) // BEQ
        {
            c.A2 = 0u; // ADDU
        }
        else
        {
            c.A2 = 0u; // ADDU
            c.A0 = 0x80u; // ADDIU
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Record 0 gets 6 at +7, the corner (X - W/2, Y - H/2) from the entity's +0x2 and
                // +0x6, the low bytes of W and H at +0x18 and +0x19, and 8 at +0x32. Later records
                // get corners 4 units outside that box and 0x11 at +0x32.
                if (c.A2 != 0) // BNE
                {
                    c.V0 = 0x3u; // ADDIU
                }
                else
                {
                    c.V0 = 0x3u; // ADDIU
                    c.V0 = 0x6u; // ADDIU
                    ps.WriteU8((uint)(c.A1 + 0x7), (byte)c.V0); // SB
                    c.V0 = 0x10u; // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0x1A), (ushort)c.V0); // SH
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x2)); // LHU
                    c.V0 = c.V0 >> 1; // SRL
                    c.V1 = (uint)(c.V1 - c.V0); // SUBU
                    ps.WriteU16((uint)(c.A1 + 0x8), (ushort)c.V1); // SH
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x6)); // LHU
                    ps.WriteU8((uint)(c.A1 + 0xC), (byte)0u); // SB
                    ps.WriteU8((uint)(c.A1 + 0xD), (byte)c.A0); // SB
                    c.V0 = c.V0 >> 1; // SRL
                    c.V1 = (uint)(c.V1 - c.V0); // SUBU
                    ps.WriteU16((uint)(c.A1 + 0xA), (ushort)c.V1); // SH
                    c.V0 = ps.ReadU8((uint)(c.S0 + 0x80)); // LBU
                    ps.WriteU8((uint)(c.A1 + 0x18), (byte)c.V0); // SB
                    c.V1 = ps.ReadU8((uint)(c.S0 + 0x82)); // LBU
                    c.V0 = 0x1A1u; // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0xE), (ushort)c.V0); // SH
                    c.V0 = 0x1FDu; // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0x26), (ushort)c.V0); // SH
                    c.V0 = 0x8u; // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0x32), (ushort)c.V0); // SH
                    ps.WriteU8((uint)(c.A1 + 0x19), (byte)c.V1); // SB
                    goto L_NextBoxPrim;
                }
                ps.WriteU8((uint)(c.A1 + 0x7), (byte)c.V0); // SB
                // With X = 0x80 and W = 0x40, the left pair lands at 0x80 - 0x20 - 4 = 0x5C and
                // the right pair at 0xA4.
                c.V1 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
                c.V0 = ps.ReadU16((uint)(c.S0 + 0x2)); // LHU
                c.V1 = c.V1 >> 1; // SRL
                c.V0 = (uint)(c.V0 - c.V1); // SUBU
                c.V0 = (uint)(c.V0 - 0x4u); // ADDIU
                ps.WriteU16((uint)(c.A1 + 0x20), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A1 + 0x8), (ushort)c.V0); // SH
                c.V1 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
                c.V0 = ps.ReadU16((uint)(c.S0 + 0x2)); // LHU
                ps.WriteU8((uint)(c.A1 + 0x28), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x1C), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x10), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x4), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x29), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x1D), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x11), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x5), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x2A), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x1E), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x12), (byte)0u); // SB
                ps.WriteU8((uint)(c.A1 + 0x6), (byte)0u); // SB
                c.V1 = c.V1 >> 1; // SRL
                c.V0 = (uint)(c.V0 + c.V1); // ADDU
                c.V0 = (uint)(c.V0 + 0x4u); // ADDIU
                ps.WriteU16((uint)(c.A1 + 0x2C), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A1 + 0x14), (ushort)c.V0); // SH
                c.V0 = 0x1u; // ADDIU
                // Record 1 takes the top y, Y - H/2 - 4, and sets 0x80 in the +0x2A group. Later
                // records take the bottom y, Y + H/2 + 4, and set the +0x29 group.
                if (c.A2 == c.V0) // BNE
                {
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x6)); // LHU
                    ps.WriteU8((uint)(c.A1 + 0x2A), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x1E), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x12), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x6), (byte)c.A0); // SB
                    c.V1 = c.V1 >> 1; // SRL
                    c.V0 = (uint)(c.V0 - c.V1); // SUBU
                    c.V0 = (uint)(c.V0 - 0x4u); // ADDIU
                }
                else
                {
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x6)); // LHU
                    ps.WriteU8((uint)(c.A1 + 0x29), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x1D), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x11), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x5), (byte)c.A0); // SB
                    c.V1 = c.V1 >> 1; // SRL
                    c.V0 = (uint)(c.V0 + c.V1); // ADDU
                    c.V0 = (uint)(c.V0 + 0x4u); // ADDIU
                }
                ps.WriteU16((uint)(c.A1 + 0x2E), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A1 + 0x22), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A1 + 0x16), (ushort)c.V0); // SH
                ps.WriteU16((uint)(c.A1 + 0xA), (ushort)c.V0); // SH
                c.V0 = 0x1FCu; // ADDIU
                ps.WriteU16((uint)(c.A1 + 0x26), (ushort)c.V0); // SH
                c.V0 = 0x11u; // ADDIU
                ps.WriteU16((uint)(c.A1 + 0x32), (ushort)c.V0); // SH
                L_NextBoxPrim:;
                c.A1 = ps.ReadU32((uint)(c.A1)); // LW
                if (c.A1 == 0) // BEQ
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 0x1u); // ADDIU
            }
            c.A2 = (uint)(c.A2 + 0x1u); // ADDIU
        }
        // Advances the step once the whole list is written.
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x2C)); // LHU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        goto L_StoreBoxStep;
        L_801B36E8:;
        // Clears (W / 2) × H bytes of the buffer at 0x8007EFE4, so W = 0x40 and H = 0x10 give 512
        // bytes. The product is recomputed each pass from +0x80 and +0x82, and a count of zero or
        // less skips the clear.
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
        c.V1 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
        c.V0 = c.V0 >> 1; // SRL
        long mult1 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)mult1; c.HI = (uint)((ulong)mult1 >> 32);
        c.S2 = 0x80080000u; // LUI
        c.S2 = (uint)(c.S2 - 0x101Cu); // ADDIU
        c.S1 = c.S2; // ADDU
        c.A0 = ps.ReadU32((uint)(c.S0 + 0x7C)); // LW
        c.A2 = 0u; // ADDU
        c.V0 = c.LO; // MFLO
        if ((int)c.V0 <= 0) // BLEZ
        {
            ps.WriteU16((uint)(c.SP + 0x28), (ushort)0); // SH
        }
        else
        {
            ps.WriteU16((uint)(c.SP + 0x28), (ushort)0); // SH
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ps.WriteU8((uint)(c.S1), (byte)0u); // SB
                c.V0 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
                c.V1 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                c.V0 = c.V0 >> 1; // SRL
                long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult2; c.HI = (uint)((ulong)mult2 >> 32);
                c.A2 = (uint)(c.A2 + 0x1u); // ADDIU
                c.V0 = c.LO; // MFLO
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0); // SLT
                if (c.V0 == 0) // BEQ
                {
                    break;
                }
                c.S1 = (uint)(c.S1 + 0x1u); // ADDIU
            }
            c.S1 = (uint)(c.S1 + 0x1u); // ADDIU
            c.S1 = c.S2; // ADDU
        }
        // In the text, a 0 byte ends the loop and a 1 byte sets the cursor to S2 + W × 8, which is
        // 16 rows of W/2 bytes; for W = 0x40 that is 0x200 bytes in.
        c.S3 = 0x1u; // ADDIU
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8((uint)(c.A0)); // LBU
            if (c.V0 == 0) // BEQ
            {
                c.A1 = 0u; // ADDU
                break;
            }
            c.A1 = 0u; // ADDU
            if (c.V0 != c.S3) // BNE
            {
                c.A1 = (uint)(c.SP + 0x28u); // ADDIU
            }
            else
            {
                c.A1 = (uint)(c.SP + 0x28u); // ADDIU
                c.V0 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
                c.A0 = (uint)(c.A0 + 0x1u); // ADDIU
                ps.WriteU16((uint)(c.SP + 0x28), (ushort)0); // SH
                c.V0 = (uint)(c.V0 << 3); // SLL
                c.S1 = (uint)(c.S2 + c.V0); // ADDU
                continue;
            }
            // Any other byte goes to BlitChar_nz1 with the row width W/2 in A3, instead of the
            // fixed 0xC0 of the first group.
            c.A3 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
            c.A2 = c.S1; // ADDU
            c.A3 = c.A3 >> 1; // SRL
            c.RA = 0x801B3788u; // JAL
            BlitChar_nz1(c, m);
            c.A0 = c.V0; // OR
        }
        // Uploads the buffer with 0x180, W and H as the arguments beyond A0–A3, then advances the
        // step.
        c.A0 = c.S2; // ADDU
        c.V0 = 0x180u; // ADDIU
        ps.WriteU32((uint)(c.SP + 0x10), c.V0); // SW
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x80)); // LHU
        c.A2 = 0u; // ADDU
        ps.WriteU32((uint)(c.SP + 0x14), c.V0); // SW
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
        c.A3 = 0u; // ADDU
        ps.WriteU32((uint)(c.SP + 0x18), c.V0); // SW
        c.RA = 0x801B37B8u; // JAL
        SoTN_main.LoadTPage(c, m);
        goto L_NextBoxStep;
        L_801B37C0:;
        // f is the counter at +0x86. Record 0's far edge is set to d = ((H + 8) × f) / 8 below its
        // +0xA, and each later record's near edge is set to d above its +0x22.
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
        c.V1 = ps.ReadU32((uint)(c.S0 + 0x64)); // LW
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S0 + 0x86), (ushort)c.V0); // SH
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.At = 0x80080000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        c.A1 = ps.ReadU32((uint)(c.At + 0x6FECu)); // LW
        if (c.A1 == 0) // BEQ
        {
            c.A2 = 0u; // ADDU
        }
        else
        {
            c.A2 = 0u; // ADDU
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 == 0) // BNE
                {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
                    c.V0 = (uint)(c.V0 + 0x8u); // ADDIU
                    long mult3 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult3; c.HI = (uint)((ulong)mult3 >> 32);
                    c.V0 = c.LO; // MFLO
                    // Adding 7 before the arithmetic shift makes negative products round toward
                    // zero: -9 gives (-2) >> 3 = -1.
                    if ((int)c.V0 < 0) // BGEZ
                    {
                        c.V0 = c.V0 + 0x7u; // ADDIU
                    }
                    c.V0 = (uint)((int)c.V0 >> 3); // SRA
                    c.V1 = ps.ReadU16((uint)(c.A1 + 0xA)); // LHU
                    // The colour bytes fall by 0x10 per frame as the edges move.
                    c.A0 = ps.ReadU8((uint)(c.A1 + 0x12)); // LBU
                    c.V1 = (uint)(c.V1 + c.V0); // ADDU
                    c.A0 = (uint)(c.A0 - 0x10u); // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0x2E), (ushort)c.V1); // SH
                    ps.WriteU16((uint)(c.A1 + 0x22), (ushort)c.V1); // SH
                    ps.WriteU8((uint)(c.A1 + 0x12), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x6), (byte)c.A0); // SB
                }
                else
                {
                    c.V0 = ps.ReadU16((uint)(c.S0 + 0x82)); // LHU
                    c.V1 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
                    c.V0 = (uint)(c.V0 + 0x8u); // ADDIU
                    long mult4 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mult4; c.HI = (uint)((ulong)mult4 >> 32);
                    c.V0 = c.LO; // MFLO
                    if ((int)c.V0 < 0) // BGEZ
                    {
                        c.V0 = c.V0 + 0x7u; // ADDIU
                    }
                    c.V0 = (uint)((int)c.V0 >> 3); // SRA
                    c.V1 = ps.ReadU16((uint)(c.A1 + 0x22)); // LHU
                    c.A0 = ps.ReadU8((uint)(c.A1 + 0x29)); // LBU
                    c.V1 = (uint)(c.V1 - c.V0); // SUBU
                    c.A0 = (uint)(c.A0 - 0x10u); // ADDIU
                    ps.WriteU16((uint)(c.A1 + 0x16), (ushort)c.V1); // SH
                    ps.WriteU16((uint)(c.A1 + 0xA), (ushort)c.V1); // SH
                    ps.WriteU8((uint)(c.A1 + 0x29), (byte)c.A0); // SB
                    ps.WriteU8((uint)(c.A1 + 0x1D), (byte)c.A0); // SB
                }
                c.A1 = ps.ReadU32((uint)(c.A1)); // LW
                if (c.A1 == 0) // BEQ
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 0x1u); // ADDIU
            }
            c.A2 = (uint)(c.A2 + 0x1u); // ADDIU
        }
        // After eight frames, when f = 8 and d = H + 8, the counter resets and the step advances;
        // for H = 0x10, d goes 3, 6, … up to 24.
        c.V1 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
        c.V0 = 0x8u; // ADDIU
        if (c.V1 != c.V0) // BNE
        {
            goto L_BoxReturn;
        }
        L_NextBoxStep:;
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x2C)); // LHU
        ps.WriteU16((uint)(c.S0 + 0x86), (ushort)0); // SH
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        L_StoreBoxStep:;
        ps.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0); // SH
        goto L_BoxReturn;
        L_801B38C4:;
        // Offset 0x701E equals 0x6FEC + 0x32, so this write clears +0x32 of record 0.
        c.V1 = ps.ReadU32((uint)(c.S0 + 0x64)); // LW
        c.V0 = (uint)(c.V1 << 1); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.V0 = (uint)(c.V0 + c.V1); // ADDU
        c.V0 = (uint)(c.V0 << 2); // SLL
        c.At = 0x80080000u; // LUI
        c.At = (uint)(c.At + c.V0); // ADDU
        ps.WriteU16((uint)(c.At + 0x701E), (ushort)0); // SH
        // The counter at +0x86 restarted at 0; once it exceeds the limit at +0x30, which is 0x60
        // by default, so at 0x61, the record is destroyed.
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
        c.V0 = (uint)(c.V0 + 0x1u); // ADDIU
        ps.WriteU16((uint)(c.S0 + 0x86), (ushort)c.V0); // SH
        c.V1 = ps.ReadU16((uint)(c.S0 + 0x86)); // LHU
        c.V0 = ps.ReadU16((uint)(c.S0 + 0x30)); // LHU
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0); // SLTU
        if (c.V0 != 0) // BEQ
        {
            c.A0 = c.S0; // OR
            c.RA = 0x801B391Cu; // JAL
            DestroyEntity_nz1(c, m);
        }
        L_BoxReturn:;
        // Restores RA and S0–S3 from SP+0x38..0x48 and releases the 0x50-byte frame.
        c.RA = ps.ReadU32((uint)(c.SP + 0x48)); // LW
        c.S3 = ps.ReadU32((uint)(c.SP + 0x44)); // LW
        c.S2 = ps.ReadU32((uint)(c.SP + 0x40)); // LW
        c.S1 = ps.ReadU32((uint)(c.SP + 0x3C)); // LW
        c.S0 = ps.ReadU32((uint)(c.SP + 0x38)); // LW
        c.SP = (uint)(c.SP + 0x50); // ADDIU
    }
}
