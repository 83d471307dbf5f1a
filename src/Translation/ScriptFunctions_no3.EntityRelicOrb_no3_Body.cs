/*
 * Runs one frame of an entity's update as a step machine. The step is the halfword at entity +44,
 * and the low 15 bits of +48 are a parameter. The step selects a handler through a table of code
 * addresses. The handlers allocate a chain of 52-byte linked records through a function pointer,
 * fill and animate their fields, and render text into a buffer that they upload. Most handlers
 * then share a tail that blinks the item and spawns and fades sparkle records. Entity fields (+44
 * step, +100 record index, +124 frame counter or string pointer, +126, +128/+130, +134, +144/+148)
 * carry state between frames. The first record of the chain sits at a fixed base plus 52 times the
 * index at +100, and handlers reach the others through the first word of each record.
 */
namespace Recompiled.Translation;

public static partial class ScriptFunctions_no3
{
    private static void EntityRelicOrb_no3_Body(global::ZalriVel.Runtime.Context.CpuContext ctx, global::ZalriVel.Runtime.Memory.IMemory memory)
    {
        // All field, table and stack accesses below go through m, which wraps memory. Most calls
        // receive the raw memory instead; DialogueGlyphs.Clear is the one call that gets m.
        var m = new global::Recompiled.Translation.ScriptMemory(
            memory,
            overlay: "no3",
            cursor: 2149416228u,
            layout: true
        );
        // Holds a 64-bit signed product, which is then split into LO (low 32 bits) and HI (high 32
        // bits). The handlers that divide read HI to derive a quotient.
        long product;
        // Reserves 80 bytes below SP. The top part saves the incoming S0–S5 and RA, which the exit
        // labels reload. SP+16..+40 is scratch for call arguments and the text cursor halfword.
        ctx.SP = ctx.SP - 80u;
        m.WriteU32(ctx.SP + 52u, ctx.S1);
        // The entity address passed in A0 is kept in S1 for the rest of the path, because A0 is
        // reused as a call argument.
        ctx.S1 = ctx.A0;
        m.WriteU32(ctx.SP + 72u, ctx.RA);
        m.WriteU32(ctx.SP + 68u, ctx.S5);
        m.WriteU32(ctx.SP + 64u, ctx.S4);
        m.WriteU32(ctx.SP + 60u, ctx.S3);
        m.WriteU32(ctx.SP + 56u, ctx.S2);
        m.WriteU32(ctx.SP + 48u, ctx.S0);
        ctx.V0 = m.ReadU16(ctx.S1 + 48u);
        ctx.V1 = m.ReadU16(ctx.S1 + 44u);
        // Bit 15 of +48 is dropped. S4 keeps the parameter that indexes the per-parameter byte
        // table and the 16-byte record table.
        ctx.S4 = ctx.V0 & 32767u;
        // When the step is 1 through 4 and byte +72 is nonzero, the step is forced to 5. It is
        // reread so that the table lookup below uses 5, not the stale value.
        if (ctx.V1 != 0u && ctx.V1 < 5u)
        {
            ctx.V0 = m.ReadU8(ctx.S1 + 72u);
            if (ctx.V0 != 0u)
            {
                ctx.V0 = 5u;
                m.WriteU16(ctx.S1 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V1 = m.ReadU16(ctx.S1 + 44u);
            }
        }
        // A step of 10 or more skips the table lookup and goes straight to the shared
        // blink/sparkle tail.
        ctx.V0 = (ctx.V1 < 10u) ? 1u : 0u;
        if (ctx.V0 == 0u)
        {
            ctx.V0 = ctx.V1 << 2;
            goto LOC_801C81F4;
        }
        ctx.V0 = ctx.V1 << 2;
        // The table entry address is the base plus 4*step plus 30248; for example, step 3 reads
        // the word at base+30260. The fetched word is matched against the thirteen known handler
        // addresses.
        ctx.At = 2149253120u;
        ctx.At += ctx.V0;
        ctx.V0 = m.ReadU32(ctx.At + 30248u);
        switch (ctx.V0)
        {
            case 2149349812u: goto LOC_801C79B4;
            case 2149350276u: goto LOC_801C7B84;
            case 2149350372u: goto LOC_801C7BE4;
            case 2149350820u: goto LOC_801C7DA4;
            case 2149351020u: goto LOC_801C7E6C;
            case 2149351196u: goto LOC_801C7F1C;
            case 2149351572u: goto LOC_801C8094;
            case 2149351924u: goto LOC_801C81F4;
            case 2149352816u: goto LOC_801C8570;
            case 2149353044u: goto LOC_801C8654;
            case 2149353520u: goto LOC_801C8830;
            case 2149353736u: goto LOC_801C8908;
            case 2149353996u: goto LOC_801C8A0C;
        }
        // A table value that matches no known label is called through the dispatcher, and the
        // function returns straight after that call.
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
        return;

    // Bit 0 of the byte at the flag table entry for this parameter short-circuits everything: when
    // it is set, the entity is destroyed at once.
    LOC_801C79B4:
        ctx.V0 = ctx.S4 & 65535u;
        ctx.At = 2148073472u;
        ctx.At += ctx.V0;
        ctx.V0 = m.ReadU8(ctx.At + 31076u);
        ctx.V0 = ctx.V0 & 1u;
        if (ctx.V0 != 0u) goto LOC_Destroy;
        // InitializeEntity_no3 receives the address base+2744. S0 is cleared first because it
        // becomes the slot counter for the scan below.
        ctx.A0 = 2149056512u;
        ctx.A0 += 2744u;
        ctx.S0 = 0u;
        ctx.RA = 2149349860u;
        SoTN_no3.InitializeEntity_no3(ctx, memory);
        // S5 points at a table of 31 halfword slots. A slot reads nonzero when taken, and this
        // handler writes 16 into the one it claims.
        ctx.S5 = 2149384192u;
        ctx.S5 += 32216u;
        ctx.V0 = ctx.S0 << 16;
        // Finds the first zero slot. The value S0<<16, arithmetically shifted right by 15, is S0*2
        // sign-extended. For example, if slots 0 and 1 are nonzero and slot 2 is zero, S0 ends at
        // 2 (offset 4). If all 31 slots are taken, S0 ends at 31.
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = (uint)((int)ctx.V0 >> 15);
            ctx.V0 = ctx.V0 + ctx.S5;
            ctx.V0 = m.ReadU16(ctx.V0);
            if (ctx.V0 == 0u) break;
            ctx.V0 = ctx.S0 + 1u;
            ctx.S0 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = ((int)ctx.V0 < 31) ? 1u : 0u;
            if (ctx.V0 == 0u) break;
            ctx.V0 = ctx.S0 << 16;
        }
        ctx.V0 = ctx.S0 << 16;
        // S3 is the sign-extended slot number. A value of 31 means no free slot, so allocation is
        // skipped and the step is reset.
        ctx.S3 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = ((int)ctx.S3 < 31) ? 1u : 0u;
        ctx.A0 = 4u;
        if (ctx.V0 != 0u)
        {
            // Calls the function pointer stored at the fixed word (base−14408) with A0=4 and A1=7.
            // Its 16-bit result, sign-extended into S2, is the record index; −1 means the
            // allocation failed.
            ctx.V0 = 2147745792u;
            ctx.V0 = m.ReadU32(ctx.V0 - 14408u);
            ctx.A1 = 7u;
            ctx.RA = 2149349960u;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.S2 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 4294967295u;
            ctx.V1 = 8388608u;
            // V1 already holds bit 0x800000 (8388608) when the branch is taken; LOC_PrimsReady ORs
            // it into the flags at +52.
            if (ctx.S2 != ctx.V0) goto LOC_PrimsReady;
        }
        // Both failure cases (no free slot, or allocation returned −1) write step 0 and leave
        // without touching the chain, so a later frame starts over at step 0.
        m.WriteU16(ctx.S1 + 44u, 0);
        goto LOC_Return;

    LOC_PrimsReady:
        ctx.V0 = m.ReadU32(ctx.S1 + 52u);
        // +100 keeps the record index and +140 the claimed slot number. Every later handler
        // rebuilds the chain address from +100, and the per-frame handler re-marks the slot from
        // +140.
        m.WriteU32(ctx.S1 + 100u, ctx.S2);
        m.WriteU16(ctx.S1 + 140u, (ushort)(ctx.S0 & 0xFFFFu));
        ctx.V0 = ctx.V0 | ctx.V1;
        m.WriteU32(ctx.S1 + 52u, ctx.V0);
        ctx.V0 = ctx.S3 << 1;
        ctx.V0 = ctx.V0 + ctx.S5;
        ctx.V1 = 16u;
        m.WriteU16(ctx.V0, (ushort)(ctx.V1 & 0xFFFFu));
        // Each parameter owns a 16-byte record at (pointer at base−14256) + param*16. Its
        // halfwords at +8 and +10, plus the slot number in A2, go to the function pointer at
        // base−14292.
        ctx.V1 = 2147745792u;
        ctx.V1 = m.ReadU32(ctx.V1 - 14256u);
        ctx.V0 = ctx.S4 << 4;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.A0 = m.ReadU16(ctx.V0 + 8u);
        ctx.A1 = m.ReadU16(ctx.V0 + 10u);
        ctx.V0 = 2147745792u;
        ctx.V0 = m.ReadU32(ctx.V0 - 14292u);
        ctx.A2 = ctx.S3;
        ctx.RA = 2149350068u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
        // Computes index*52 as ((index*3)*4 + index)*4; for example, index 3 gives 156. Adding the
        // fixed base gives the address of the first record in the chain.
        ctx.V0 = ctx.S2 << 1;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 += 28652u;
        ctx.A2 = ctx.V0 + ctx.V1;
        ctx.A3 = 0u;
        // Walks the chain until a record's first word, the next address, is zero. A3 counts
        // records so that only the first one gets the full setup.
        if (ctx.A2 != 0u)
        {
            ctx.T3 = 8u;
            ctx.T2 = 26u;
            // Byte pairs are derived from the slot number. For example, slot 10 gives (10&7)<<4 =
            // 32, so T0=33 and A1=47. It also gives (10&24)<<1 = 16, so A0=145 and V1=159. The
            // halfword at +14 is slot+464, here 474.
            ctx.T1 = ctx.S0 + 464u;
            ctx.V1 = ctx.S0;
            ctx.V0 = ctx.V1 & 7u;
            ctx.V0 = ctx.V0 << 4;
            ctx.T0 = ctx.V0 | 1u;
            ctx.A1 = ctx.V0 | 15u;
            ctx.V1 = ctx.V1 & 24u;
            ctx.V1 = ctx.V1 << 1;
            ctx.A0 = ctx.V1 | 129u;
            ctx.V1 = ctx.V1 | 143u;
            while (true)
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V0 = 6u;
                // Records after the first only get +50=8, the value that the sparkle scan later
                // treats as free. The first record gets the byte pairs above and +50=6.
                if (ctx.A3 != 0u)
                {
                    m.WriteU16(ctx.A2 + 50u, (ushort)(ctx.T3 & 0xFFFFu));
                }
                else
                {
                    m.WriteU16(ctx.A2 + 26u, (ushort)(ctx.T2 & 0xFFFFu));
                    m.WriteU16(ctx.A2 + 14u, (ushort)(ctx.T1 & 0xFFFFu));
                    m.WriteU8(ctx.A2 + 36u, (byte)(ctx.T0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 12u, (byte)(ctx.T0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 48u, (byte)(ctx.A1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 24u, (byte)(ctx.A1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 25u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 13u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 49u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 37u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU16(ctx.A2 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
                }
                ctx.V0 = 126u;
                // Every record in the chain, first or not, gets 126 at +38.
                m.WriteU16(ctx.A2 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.A2 = m.ReadU32(ctx.A2);
                ctx.A3 = ctx.A3 + 1u;
                if (ctx.A2 == 0u) break;
            }
        }
        ctx.V0 = 4294934528u;
        // Starting motion state for the entity: halfword +4 = 0x8000, word +12 = 16384, countdown
        // +144 = 64 and step value +148 = −512.
        m.WriteU16(ctx.S1 + 4u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 16384u;
        m.WriteU32(ctx.S1 + 12u, ctx.V0);
        ctx.V0 = 64u;
        m.WriteU16(ctx.S1 + 144u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 4294966784u;
        m.WriteU32(ctx.S1 + 148u, ctx.V0);
        goto LOC_801C81F4;

    // Each frame adds +148 to +12 and decrements +144. When +144 hits 0 it is reloaded with 64 and
    // +148 is negated. Starting from 16384, +12 falls by 512 per frame to −16384 after 64 frames,
    // then climbs back, so it swings back and forth with a 128-frame period.
    LOC_801C7B84:
        ctx.V0 = m.ReadU32(ctx.S1 + 12u);
        ctx.V1 = m.ReadU16(ctx.S1 + 144u);
        ctx.A0 = m.ReadU32(ctx.S1 + 148u);
        ctx.V1 = ctx.V1 - 1u;
        ctx.V0 = ctx.V0 + ctx.A0;
        m.WriteU16(ctx.S1 + 144u, (ushort)(ctx.V1 & 0xFFFFu));
        ctx.V1 = ctx.V1 & 65535u;
        m.WriteU32(ctx.S1 + 12u, ctx.V0);
        if (ctx.V1 == 0u)
        {
            ctx.V0 = m.ReadU32(ctx.S1 + 148u);
            ctx.V1 = 64u;
            m.WriteU16(ctx.S1 + 144u, (ushort)(ctx.V1 & 0xFFFFu));
            ctx.V0 = 0u - ctx.V0;
            m.WriteU32(ctx.S1 + 148u, ctx.V0);
        }
        ctx.RA = 2149350340u;
        SoTN_no3.MoveEntity_no3(ctx, memory);
        // After MoveEntity_no3 runs, the slot number at +140 is sign-extended and doubled, and
        // that slot is rewritten with 16 each frame.
        ctx.V0 = (uint)(short)m.ReadU16(ctx.S1 + 140u);
        ctx.V1 = 16u;
        ctx.V0 = ctx.V0 << 1;
        ctx.At = 2149384192u;
        ctx.At += ctx.V0;
        m.WriteU16(ctx.At + 32216u, (ushort)(ctx.V1 & 0xFFFFu));
        goto LOC_801C81F4;

    LOC_801C7BE4:
        ctx.S0 = ctx.S4 & 65535u;
        ctx.A0 = ctx.S0;
        ctx.V0 = 2147745792u;
        ctx.V0 = m.ReadU32(ctx.V0 - 14264u);
        ctx.A1 = 8192u;
        ctx.RA = 2149350400u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
        ctx.V0 = (ctx.S0 < 22u) ? 1u : 0u;
        ctx.A0 = ctx.SP + 32u;
        if (ctx.V0 == 0u)
        {
            ctx.V0 = (ctx.S0 < 20u) ? 1u : 0u;
            if (ctx.V0 != 0u)
            {
                ctx.At = 2148073472u;
                ctx.At += ctx.S0;
                ctx.V0 = m.ReadU8(ctx.At + 31076u);
                ctx.V0 = ctx.V0 ^ 2u;
                ctx.At = 2148073472u;
                ctx.At += ctx.S0;
                m.WriteU8(ctx.At + 31076u, (byte)(ctx.V0 & 0xFFu));
            }
        }
        ctx.A1 = 0u;
        ctx.A2 = 0u;
        ctx.A3 = 0u;
        // Sets bit 0x10000 (65536) in the flags at +52.
        ctx.V0 = m.ReadU32(ctx.S1 + 52u);
        ctx.V1 = 65536u;
        ctx.V0 = ctx.V0 | ctx.V1;
        m.WriteU32(ctx.S1 + 52u, ctx.V0);
        // The four halfwords at SP+32..+38 are 0, 256, 64 and 16. Their address goes to
        // DialogueGlyphs.Clear in A0, with A1–A3 set to 0.
        ctx.V0 = 256u;
        m.WriteU16(ctx.SP + 34u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 64u;
        m.WriteU16(ctx.SP + 36u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 16u;
        m.WriteU16(ctx.SP + 32u, 0);
        m.WriteU16(ctx.SP + 38u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.RA = 2149350516u;
        global::Recompiled.Translation.DialogueGlyphs.Clear(ctx, m);
        ctx.A3 = 0u;
        ctx.T0 = 16u;
        ctx.A0 = 128u;
        // Rebuilds the first record's address from +100 (index*52 plus the base). T0=16, A0=128
        // and A1=167 are values the loop writes into the records.
        ctx.V1 = m.ReadU32(ctx.S1 + 100u);
        ctx.A1 = 167u;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 += 28652u;
        ctx.A2 = ctx.V0 + ctx.V1;
        // Runs exactly three times, for the first record and the next two reached through the next
        // address. Unlike the allocation loop, it does not test for a zero address.
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = 3u;
            if (ctx.A3 == 0u)
            {
                ctx.V0 = 6u;
                m.WriteU8(ctx.A2 + 7u, (byte)(ctx.V0 & 0xFFu));
                ctx.V0 = 160u;
                m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 240u;
                m.WriteU8(ctx.A2 + 24u, (byte)(ctx.V0 & 0xFFu));
                ctx.V0 = 417u;
                m.WriteU16(ctx.A2 + 14u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 510u;
                m.WriteU16(ctx.A2 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 8u;
                m.WriteU16(ctx.A2 + 26u, (ushort)(ctx.T0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.T0 & 0xFFFFu));
                m.WriteU8(ctx.A2 + 12u, 0);
                m.WriteU8(ctx.A2 + 13u, 0);
                m.WriteU8(ctx.A2 + 25u, (byte)(ctx.T0 & 0xFFu));
            }
            else
            {
                // The second and third records get byte +7=3. All four corner pairs are set to
                // (128,167) and all twelve color bytes are cleared. Then one color channel, at
                // +6/+18/+30/+42 for the second record and +5/+17/+29/+41 for the third, is set to
                // 128. Both get +38=509 and +50=17.
                m.WriteU8(ctx.A2 + 7u, (byte)(ctx.V0 & 0xFFu));
                ctx.V0 = 1u;
                m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.A0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.A0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.A0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.A0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.A1 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.A1 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.A1 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.A1 & 0xFFFFu));
                m.WriteU8(ctx.A2 + 40u, 0);
                m.WriteU8(ctx.A2 + 28u, 0);
                m.WriteU8(ctx.A2 + 16u, 0);
                m.WriteU8(ctx.A2 + 4u, 0);
                m.WriteU8(ctx.A2 + 41u, 0);
                m.WriteU8(ctx.A2 + 29u, 0);
                m.WriteU8(ctx.A2 + 17u, 0);
                m.WriteU8(ctx.A2 + 5u, 0);
                m.WriteU8(ctx.A2 + 42u, 0);
                m.WriteU8(ctx.A2 + 30u, 0);
                m.WriteU8(ctx.A2 + 18u, 0);
                m.WriteU8(ctx.A2 + 6u, 0);
                if (ctx.A3 == ctx.V0)
                {
                    m.WriteU8(ctx.A2 + 42u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 30u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 18u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 6u, (byte)(ctx.A0 & 0xFFu));
                }
                else
                {
                    m.WriteU8(ctx.A2 + 41u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 29u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 17u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 5u, (byte)(ctx.A0 & 0xFFu));
                }
                ctx.V0 = 509u;
                m.WriteU16(ctx.A2 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 17u;
            }
            m.WriteU16(ctx.A2 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1u;
            ctx.V0 = ((int)ctx.A3 < 3) ? 1u : 0u;
        } while (ctx.V0 != 0u);
        // Advances the step by one through LOC_StoreStep.
        ctx.V0 = m.ReadU16(ctx.S1 + 44u);
        ctx.V0 = ctx.V0 + 1u;
        goto LOC_StoreStep;

    LOC_801C7DA4:
        ctx.S0 = 0u;
        // S3 is a 3072-byte buffer at base−4124. A3 counts down from 3071 and the loop stops once
        // it goes negative, so exactly 3072 bytes are zeroed.
        ctx.S3 = 2148007936u;
        ctx.S3 -= 4124u;
        ctx.V0 = ctx.S3;
        ctx.A0 = 2149056512u;
        // A0 starts at a string pointer read from a fixed word. The halfword at SP+40 is cleared
        // and passed to every BlitChar_no3 call.
        ctx.A0 = m.ReadU32(ctx.A0 + 9652u);
        ctx.A3 = 3071u;
        m.WriteU16(ctx.SP + 40u, 0);
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            m.WriteU8(ctx.V0, 0);
            ctx.A3 = ctx.A3 - 1u;
            if ((int)ctx.A3 < 0) break;
            ctx.V0 = ctx.V0 + 1u;
        }
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.SP + 40u, 0);
        ctx.S2 = ctx.S4 << 4;
        // Renders characters until a zero byte. The first zero switches to a second string, whose
        // pointer is the first word of this parameter's 16-byte record, and S0 records that the
        // switch happened. The second zero ends the loop.
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = m.ReadU8(ctx.A0);
            ctx.A1 = ctx.SP + 40u;
            if (ctx.V0 == 0u)
            {
                if (ctx.S0 != 0u) break;
                ctx.S0 = 1u;
                ctx.V0 = 2147745792u;
                ctx.V0 = m.ReadU32(ctx.V0 - 14256u);
                ctx.V0 = ctx.S2 + ctx.V0;
                ctx.A0 = m.ReadU32(ctx.V0);
                continue;
            }
            // Each call gets the character address in A0, SP+40 in A1, the buffer in A2 and 192 in
            // A3. The V0 it returns becomes the next read address.
            ctx.A2 = ctx.S3;
            ctx.A3 = 192u;
            ctx.RA = 2149350940u;
            global::Recompiled.SoTN_no3.BlitChar_no3(ctx, memory);
            ctx.A0 = ctx.V0;
        }
        // LoadTPage receives the buffer in A0 and zeros in A1–A3. Three more words sit at
        // SP+16..+24: 256, 384 and 16.
        ctx.A0 = ctx.S3;
        ctx.A1 = 0u;
        ctx.A2 = 0u;
        ctx.A3 = 0u;
        ctx.V0 = 256u;
        m.WriteU32(ctx.SP + 16u, ctx.V0);
        ctx.V0 = 384u;
        m.WriteU32(ctx.SP + 20u, ctx.V0);
        ctx.V0 = 16u;
        m.WriteU32(ctx.SP + 24u, ctx.V0);
        ctx.RA = 2149350992u;
        global::Recompiled.SoTN_main.LoadTPage(ctx, memory);
        // Clears the frame counter at +124 and keeps the halfword left at SP+40 by the rendering
        // in +126. LOC_801C8094 later uses +126. The step is then advanced.
        ctx.V0 = m.ReadU16(ctx.S1 + 44u);
        m.WriteU16(ctx.S1 + 124u, 0);
        ctx.V1 = m.ReadU16(ctx.SP + 40u);
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S1 + 126u, (ushort)(ctx.V1 & 0xFFFFu));
        m.WriteU16(ctx.S1 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
        goto LOC_801C81F4;

    LOC_801C7E6C:
        ctx.V1 = m.ReadU32(ctx.S1 + 100u);
        ctx.A3 = 0u;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 2148007936u;
        ctx.At += ctx.V0;
        // Reads the first record's next address, so this loop changes only the two records after
        // the first.
        ctx.A2 = m.ReadU32(ctx.At + 28652u);
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            if (ctx.A3 == 0u)
            {
                // For the first of these two records, the halfwords at +22 and +10 move up by 4
                // and those at +46 and +34 move down by 2. Its +32 moves left by 3 and +44 right
                // by 3. The second record moves by 2 and 4 and widens its +8/+20 pair by 3 on each
                // side. Repeated for 8 frames, the first record grows 48 units wide (6 per frame).
                ctx.A0 = m.ReadU16(ctx.A2 + 22u);
                ctx.A1 = m.ReadU16(ctx.A2 + 46u);
                ctx.V0 = m.ReadU16(ctx.A2 + 32u);
                ctx.V1 = m.ReadU16(ctx.A2 + 44u);
                ctx.A0 = ctx.A0 - 4u;
                ctx.A1 = ctx.A1 + 2u;
                ctx.V0 = ctx.V0 - 3u;
                ctx.V1 = ctx.V1 + 3u;
                m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.V0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.V1 & 0xFFFFu));
            }
            else
            {
                ctx.A0 = m.ReadU16(ctx.A2 + 22u);
                ctx.A1 = m.ReadU16(ctx.A2 + 46u);
                ctx.V0 = m.ReadU16(ctx.A2 + 8u);
                ctx.V1 = m.ReadU16(ctx.A2 + 20u);
                ctx.A0 = ctx.A0 - 2u;
                ctx.A1 = ctx.A1 + 4u;
                ctx.V0 = ctx.V0 - 3u;
                ctx.V1 = ctx.V1 + 3u;
                m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.V0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.V1 & 0xFFFFu));
            }
            m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.A0 & 0xFFFFu));
            m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.A0 & 0xFFFFu));
            m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.A1 & 0xFFFFu));
            m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.A1 & 0xFFFFu));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1u;
            ctx.V0 = ((int)ctx.A3 < 2) ? 1u : 0u;
        } while (ctx.V0 != 0u);
        // Shares the 8-frame counter with the next handler, so this widening runs 8 times before
        // the step advances.
        goto LOC_StepCounter;

    LOC_801C7F1C:
        ctx.A3 = 0u;
        ctx.A2 = 2454257664u;
        // A1 is the frame counter at +124. V1 = (A1+1)*12 gives the pair T1 = 128−V1 and T0 =
        // 128+V1. For example, A1=1 gives V1=24, so T1=104 and T0=152.
        ctx.A1 = m.ReadU16(ctx.S1 + 124u);
        ctx.A2 = ctx.A2 | 9363u;
        ctx.V0 = ctx.A1 + 1u;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        // A0 = A1*120, then the high half of A0 times the constant in A2 produces a smaller value.
        // Traced for A1=1: A0=120, HI=−52, (−52+120)>>2 = 17. The A0>>31 term subtracts −1 when A0
        // is negative. Records then get +32 = A0+104 and +44 = 152−A0.
        ctx.A0 = ctx.A1 << 4;
        ctx.A0 = ctx.A0 - ctx.A1;
        ctx.A0 = ctx.A0 << 3;
        product = (long)(int)ctx.A0 * (int)ctx.A2;
        ctx.LO = (uint)product;
        ctx.HI = (uint)(product >> 32);
        ctx.V0 = 128u;
        ctx.T1 = ctx.V0 - ctx.V1;
        ctx.T0 = ctx.V1 + 128u;
        ctx.V1 = m.ReadU32(ctx.S1 + 100u);
        // A1 becomes the counter times 2, a halfword offset into four tables at base+9656, +9672,
        // +9688 and +9704. Each entry has 167 added before it is stored as a vertical coordinate.
        ctx.A1 = ctx.A1 << 1;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 2148007936u;
        ctx.At += ctx.V0;
        ctx.A2 = m.ReadU32(ctx.At + 28652u);
        ctx.V0 = ctx.HI;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = (uint)((int)ctx.V0 >> 2);
        ctx.A0 = (uint)((int)ctx.A0 >> 31);
        ctx.A0 = ctx.V0 - ctx.A0;
        // Covers the three records after the first. The first of them takes T0/T1 on its +8/+20
        // side, and the other two take them mirrored on +44/+32. Each pass lowers the color byte
        // pair at +42/+30 or +17/+5 by 16.
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = ctx.A0 + 104u;
            if (ctx.A3 == 0u)
            {
                m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 152u;
                ctx.V0 = ctx.V0 - ctx.A0;
                m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.T1 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.T0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.At = 2149056512u;
                ctx.At += ctx.A1;
                ctx.V0 = m.ReadU16(ctx.At + 9672u);
                ctx.V0 = ctx.V0 + 167u;
                m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.V0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = m.ReadU8(ctx.A2 + 42u);
                ctx.At = 2149056512u;
                ctx.At += ctx.A1;
                ctx.V1 = m.ReadU16(ctx.At + 9656u);
                ctx.V0 = ctx.V0 - 16u;
                ctx.V1 = ctx.V1 + 167u;
                m.WriteU8(ctx.A2 + 42u, (byte)(ctx.V0 & 0xFFu));
                m.WriteU8(ctx.A2 + 30u, (byte)(ctx.V0 & 0xFFu));
            }
            else
            {
                m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = 152u;
                ctx.V0 = ctx.V0 - ctx.A0;
                m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.V0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.T1 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.T0 & 0xFFFFu));
                ctx.At = 2149056512u;
                ctx.At += ctx.A1;
                ctx.V0 = m.ReadU16(ctx.At + 9688u);
                ctx.V0 = ctx.V0 + 167u;
                m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.V0 & 0xFFFFu));
                m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.V0 = m.ReadU8(ctx.A2 + 17u);
                ctx.At = 2149056512u;
                ctx.At += ctx.A1;
                ctx.V1 = m.ReadU16(ctx.At + 9704u);
                ctx.V0 = ctx.V0 - 16u;
                ctx.V1 = ctx.V1 + 167u;
                m.WriteU8(ctx.A2 + 17u, (byte)(ctx.V0 & 0xFFu));
                m.WriteU8(ctx.A2 + 5u, (byte)(ctx.V0 & 0xFFu));
            }
            m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.V1 & 0xFFFFu));
            m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.V1 & 0xFFFFu));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1u;
            ctx.V0 = ((int)ctx.A3 < 3) ? 1u : 0u;
        } while (ctx.V0 != 0u);

    // Increments the counter at +124. When it reaches 8, the counter is reset and the step
    // advances, so each handler that falls in here lasts 8 frames. Other values go to the shared
    // tail.
    LOC_StepCounter:
        ctx.V0 = m.ReadU16(ctx.S1 + 124u);
        ctx.V1 = 8u;
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = ctx.V0 & 65535u;
        if (ctx.V0 != ctx.V1) goto LOC_801C81F4;
        ctx.V0 = m.ReadU16(ctx.S1 + 44u);
        m.WriteU16(ctx.S1 + 124u, 0);
        ctx.V0 = ctx.V0 + 1u;

    LOC_StoreStep:
        m.WriteU16(ctx.S1 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
        goto LOC_801C81F4;

    LOC_801C8094:
        ctx.V1 = m.ReadU32(ctx.S1 + 100u);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 += 28652u;
        ctx.A2 = ctx.V0 + ctx.V1;
        // The first record's +50 is set to 0 and its +8 to 128 minus the halfword saved at +126.
        ctx.V1 = m.ReadU16(ctx.S1 + 126u);
        ctx.V0 = 128u;
        m.WriteU16(ctx.A2 + 50u, 0);
        ctx.V0 = ctx.V0 - ctx.V1;
        m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.V0 & 0xFFFFu));
        // The counter at +124 is incremented each frame, and the handler goes to the shared tail
        // while the counter is below 97. On the frame it reaches 97, control falls into
        // LOC_Destroy.
        ctx.V0 = m.ReadU16(ctx.S1 + 124u);
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S1 + 124u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = m.ReadU16(ctx.S1 + 124u);
        ctx.V0 = (ctx.V0 < 97u) ? 1u : 0u;
        if (ctx.V0 != 0u) goto LOC_801C81F4;

    LOC_Destroy:
        ctx.A0 = ctx.S1;
        ctx.RA = 2149351676u;
        global::Recompiled.SoTN_no3.DestroyEntity_no3(ctx, memory);
        goto LOC_Return;

    LOC_Sparkle:
        global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
        ctx.V0 = 26u;
        m.WriteU16(ctx.A2 + 26u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 433u;
        m.WriteU16(ctx.A2 + 14u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 16u;
        m.WriteU8(ctx.A2 + 48u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 24u, (byte)(ctx.V0 & 0xFFu));
        ctx.V0 = 80u;
        m.WriteU8(ctx.A2 + 25u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 13u, (byte)(ctx.V0 & 0xFFu));
        ctx.V0 = 96u;
        m.WriteU8(ctx.A2 + 36u, 0);
        m.WriteU8(ctx.A2 + 12u, 0);
        m.WriteU8(ctx.A2 + 49u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 37u, (byte)(ctx.V0 & 0xFFu));
        // The sparkle's position comes from the entity's halfwords +2 and +6 plus entries from two
        // 8-entry tables at base+9720 and base+9736. The tables are indexed by +130 & 7, so
        // successive sparkles cycle through eight offsets. The corners span ±6 around that point,
        // giving a 12-unit square.
        ctx.V1 = m.ReadU16(ctx.S1 + 130u);
        ctx.S0 = m.ReadU16(ctx.S1 + 2u);
        ctx.V1 = ctx.V1 & 7u;
        ctx.V1 = ctx.V1 << 1;
        ctx.At = 2149056512u;
        ctx.At += ctx.V1;
        ctx.V0 = m.ReadU16(ctx.At + 9720u);
        ctx.V0 = ctx.S0 + ctx.V0;
        ctx.A0 = ctx.V0 - 6u;
        ctx.V0 = ctx.V0 + 6u;
        m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.A0 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.A0 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.S0 = m.ReadU16(ctx.S1 + 6u);
        ctx.At = 2149056512u;
        ctx.At += ctx.V1;
        ctx.V1 = m.ReadU16(ctx.At + 9736u);
        ctx.V0 = 128u;
        m.WriteU8(ctx.A2 + 40u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 28u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 16u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 4u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 41u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 29u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 17u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 5u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 42u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 30u, (byte)(ctx.V0 & 0xFFu));
        ctx.V1 = ctx.S0 + ctx.V1;
        ctx.A0 = ctx.V1 - 6u;
        ctx.V1 = ctx.V1 + 6u;
        m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.A0 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.A0 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.V1 & 0xFFFFu));
        m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.V1 & 0xFFFFu));
        m.WriteU8(ctx.A2 + 18u, (byte)(ctx.V0 & 0xFFu));
        m.WriteU8(ctx.A2 + 6u, (byte)(ctx.V0 & 0xFFu));
        ctx.V0 = 127u;
        m.WriteU16(ctx.A2 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 55u;
        m.WriteU8(ctx.A2 + 19u, 0);
        m.WriteU16(ctx.A2 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
        goto LOC_SparkleDone;

    LOC_801C81F4:
        ctx.V0 = m.ReadU16(ctx.S1 + 44u);
        ctx.V0 = (ctx.V0 < 2u) ? 1u : 0u;
        if (ctx.V0 == 0u) goto LOC_AnimateSparkles;
        // BlinkItem_no3 gets the entity in A0 and the halfword at base−13928 in A1.
        ctx.A1 = 2147745792u;
        ctx.A1 = m.ReadU16(ctx.A1 - 13928u);
        ctx.A0 = ctx.S1;
        ctx.RA = 2149351960u;
        SoTN_no3.BlinkItem_no3(ctx, memory);
        ctx.V0 = m.ReadU32(ctx.S1 + 100u);
        // A3 runs 2, 1, 0, so the loop follows three next addresses. A2 ends on the fourth record,
        // the first one that can hold a sparkle.
        ctx.A3 = 2u;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 2148007936u;
        ctx.V0 += 28652u;
        ctx.A2 = ctx.V1 + ctx.V0;
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1u;
        } while ((int)ctx.A3 >= 0);
        // While the countdown at +128 is nonzero it is only decremented. When it is zero, up to
        // four records are scanned for a free one (+50 == 8).
        ctx.V0 = m.ReadU16(ctx.S1 + 128u);
        ctx.A3 = 0u;
        if (ctx.V0 != 0u) goto LOC_BlinkCountdown;
        ctx.V1 = 8u;
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = m.ReadU16(ctx.A2 + 50u);
            ctx.A3 = ctx.A3 + 1u;
            if (ctx.V0 == ctx.V1) goto LOC_Sparkle;
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.V0 = ((int)ctx.A3 < 4) ? 1u : 0u;
        } while (ctx.V0 != 0u);

    // Whether or not a free record was found, the countdown is reloaded with 4 and the offset
    // selector at +130 advances. The countdown takes 4 more frames to reach 0, so a spawn attempt
    // happens once every 5 frames.
    LOC_SparkleDone:
        ctx.V0 = m.ReadU16(ctx.S1 + 130u);
        ctx.V1 = 4u;
        m.WriteU16(ctx.S1 + 128u, (ushort)(ctx.V1 & 0xFFFFu));
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S1 + 130u, (ushort)(ctx.V0 & 0xFFFFu));
        goto LOC_AnimateSparkles;

    LOC_BlinkCountdown:
        ctx.V0 = m.ReadU16(ctx.S1 + 128u);
        ctx.V0 = ctx.V0 - 1u;
        m.WriteU16(ctx.S1 + 128u, (ushort)(ctx.V0 & 0xFFFFu));

    LOC_AnimateSparkles:
        ctx.V0 = m.ReadU32(ctx.S1 + 100u);
        ctx.A3 = 2u;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 2148007936u;
        ctx.V0 += 28652u;
        ctx.A2 = ctx.V1 + ctx.V0;
        do
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1u;
        } while ((int)ctx.A3 >= 0);
        ctx.A3 = 8u;
        if (ctx.A2 != 0u)
        {
            do
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V0 = m.ReadU16(ctx.A2 + 50u);
                // Records marked free (+50 == 8) are left alone. The rest move one step each
                // frame: vertically when age & 3 is nonzero, otherwise horizontally. Then they
                // fade.
                if (ctx.V0 != ctx.A3)
                {
                    ctx.V0 = m.ReadU8(ctx.A2 + 19u);
                    ctx.V0 = ctx.V0 & 3u;
                    if (ctx.V0 != 0u)
                    {
                        ctx.V1 = m.ReadU16(ctx.A2 + 22u);
                        ctx.A0 = m.ReadU16(ctx.A2 + 46u);
                        ctx.V0 = ctx.V1 - 1u;
                        m.WriteU16(ctx.A2 + 22u, (ushort)(ctx.V0 & 0xFFFFu));
                        ctx.V0 = ctx.A0 - 1u;
                        m.WriteU16(ctx.A2 + 10u, (ushort)(ctx.V1 & 0xFFFFu));
                        m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.V0 & 0xFFFFu));
                        m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.A0 & 0xFFFFu));
                    }
                    else
                    {
                        ctx.V0 = m.ReadU16(ctx.A2 + 46u);
                        ctx.V1 = m.ReadU16(ctx.A2 + 32u);
                        ctx.A0 = m.ReadU16(ctx.A2 + 44u);
                        ctx.V0 = ctx.V0 - 2u;
                        m.WriteU16(ctx.A2 + 46u, (ushort)(ctx.V0 & 0xFFFFu));
                        m.WriteU16(ctx.A2 + 34u, (ushort)(ctx.V0 & 0xFFFFu));
                        ctx.V0 = ctx.V1 + 1u;
                        m.WriteU16(ctx.A2 + 32u, (ushort)(ctx.V0 & 0xFFFFu));
                        ctx.V0 = ctx.A0 - 1u;
                        m.WriteU16(ctx.A2 + 8u, (ushort)(ctx.V1 & 0xFFFFu));
                        m.WriteU16(ctx.A2 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
                        m.WriteU16(ctx.A2 + 20u, (ushort)(ctx.A0 & 0xFFFFu));
                    }
                    // Each color channel drops by 6 and the age at +19 rises by 1. When the age
                    // reaches 17, +50 is set back to 8, so the record becomes free again. Starting
                    // from 128, a sparkle is freed after 17 updates, at color 128−102 = 26.
                    ctx.V1 = m.ReadU8(ctx.A2 + 40u);
                    ctx.A0 = m.ReadU8(ctx.A2 + 41u);
                    ctx.V0 = m.ReadU8(ctx.A2 + 19u);
                    ctx.V1 = ctx.V1 - 6u;
                    ctx.V0 = ctx.V0 + 1u;
                    m.WriteU8(ctx.A2 + 19u, (byte)(ctx.V0 & 0xFFu));
                    ctx.V0 = m.ReadU8(ctx.A2 + 42u);
                    ctx.A1 = m.ReadU8(ctx.A2 + 19u);
                    ctx.A0 = ctx.A0 - 6u;
                    m.WriteU8(ctx.A2 + 40u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 28u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 16u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 4u, (byte)(ctx.V1 & 0xFFu));
                    m.WriteU8(ctx.A2 + 41u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 29u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 17u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 5u, (byte)(ctx.A0 & 0xFFu));
                    ctx.V0 = ctx.V0 - 6u;
                    ctx.A1 = (ctx.A1 < 17u) ? 1u : 0u;
                    m.WriteU8(ctx.A2 + 42u, (byte)(ctx.V0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 30u, (byte)(ctx.V0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 18u, (byte)(ctx.V0 & 0xFFu));
                    m.WriteU8(ctx.A2 + 6u, (byte)(ctx.V0 & 0xFFu));
                    if (ctx.A1 == 0u)
                    {
                        m.WriteU16(ctx.A2 + 50u, (ushort)(ctx.A3 & 0xFFFFu));
                    }
                }
                ctx.A2 = m.ReadU32(ctx.A2);
            } while (ctx.A2 != 0u);
        }

    LOC_Return:
        ctx.RA = m.ReadU32(ctx.SP + 72u);
        ctx.S5 = m.ReadU32(ctx.SP + 68u);
        ctx.S4 = m.ReadU32(ctx.SP + 64u);
        ctx.S3 = m.ReadU32(ctx.SP + 60u);
        ctx.S2 = m.ReadU32(ctx.SP + 56u);
        ctx.S1 = m.ReadU32(ctx.SP + 52u);
        ctx.S0 = m.ReadU32(ctx.SP + 48u);
        ctx.SP = ctx.SP + 80u;
        return;

    LOC_801C8570:
        ctx.A0 = 2149056512u;
        ctx.A0 += 2744u;
        ctx.RA = 2149352832u;
        SoTN_no3.InitializeEntity_no3(ctx, memory);
        ctx.V1 = 65536u;
        ctx.V0 = m.ReadU32(ctx.S0 + 52u);
        ctx.A0 = m.ReadU16(ctx.S0 + 48u);
        ctx.V0 = ctx.V0 | ctx.V1;
        ctx.V1 = 134217728u;
        ctx.V0 = ctx.V0 ^ ctx.V1;
        m.WriteU32(ctx.S0 + 52u, ctx.V0);
        if (ctx.A0 == 0u)
        {
            ctx.V0 = 96u;
            m.WriteU16(ctx.S0 + 48u, (ushort)(ctx.V0 & 0xFFFFu));
        }
        // Calls the same allocator as before, but with A1=3. A sign-extended result of −1 writes
        // step 0 and exits without storing an index.
        ctx.A0 = 4u;
        ctx.V0 = 2147745792u;
        ctx.V0 = m.ReadU32(ctx.V0 - 14408u);
        ctx.A1 = 3u;
        ctx.RA = 2149352896u;
        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, memory, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.A0 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = 4294967295u;
        if (ctx.A0 == ctx.V0)
        {
            ctx.V0 = ctx.A0 << 1;
            m.WriteU16(ctx.S0 + 44u, 0);
            goto LOC_TextReturn;
        }
        // Stores the index at +100, sets bit 0x800000 in +52, and marks every record in the new
        // chain free by writing 8 to +50.
        ctx.V0 = ctx.A0 << 1;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 += 28652u;
        ctx.A1 = ctx.V0 + ctx.V1;
        ctx.V0 = m.ReadU32(ctx.S0 + 52u);
        ctx.V1 = 8388608u;
        m.WriteU32(ctx.S0 + 100u, ctx.A0);
        ctx.V0 = ctx.V0 | ctx.V1;
        m.WriteU32(ctx.S0 + 52u, ctx.V0);
        if (ctx.A1 != 0u)
        {
            ctx.V0 = 8u;
            do
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                m.WriteU16(ctx.A1 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
                ctx.A1 = m.ReadU32(ctx.A1);
            } while (ctx.A1 != 0u);
        }
        // +124 holds a pointer to text data. Its first two bytes become +128 and +130, which later
        // handlers use as the sizes, and the pointer moves past them to the characters.
        ctx.A0 = m.ReadU32(ctx.S0 + 124u);
        ctx.V0 = m.ReadU8(ctx.A0);
        m.WriteU16(ctx.S0 + 128u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = m.ReadU32(ctx.S0 + 124u);
        ctx.V1 = m.ReadU8(ctx.A0 + 1u);
        ctx.V0 = ctx.V0 + 2u;
        m.WriteU32(ctx.S0 + 124u, ctx.V0);
        m.WriteU16(ctx.S0 + 130u, (ushort)(ctx.V1 & 0xFFFFu));
        goto LOC_TextReturn;

    LOC_801C8654:
        ctx.A0 = ctx.SP + 32u;
        ctx.A1 = 0u;
        ctx.A2 = 0u;
        ctx.V0 = 384u;
        m.WriteU16(ctx.SP + 34u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = 64u;
        m.WriteU16(ctx.SP + 32u, 0);
        m.WriteU16(ctx.SP + 36u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = m.ReadU16(ctx.S0 + 130u);
        ctx.A3 = 0u;
        m.WriteU16(ctx.SP + 38u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.RA = 2149353092u;
        global::Recompiled.Translation.DialogueGlyphs.Clear(ctx, m);
        ctx.V1 = m.ReadU32(ctx.S0 + 100u);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 2148007936u;
        ctx.V1 += 28652u;
        ctx.A1 = ctx.V0 + ctx.V1;
        ctx.A2 = 0u;
        if (ctx.A1 != 0u)
        {
            ctx.A0 = 128u;
            while (true)
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V0 = 3u;
                // The first record is placed at the entity position (+2, +6) minus half of each
                // size. Its size bytes go to +24 and +25, it gets +14=417 and +38=509, and +50=8.
                if (ctx.A2 == 0u)
                {
                    ctx.V0 = 6u;
                    m.WriteU8(ctx.A1 + 7u, (byte)(ctx.V0 & 0xFFu));
                    ctx.V0 = 16u;
                    m.WriteU16(ctx.A1 + 26u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = m.ReadU16(ctx.S0 + 128u);
                    ctx.V1 = m.ReadU16(ctx.S0 + 2u);
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    m.WriteU16(ctx.A1 + 8u, (ushort)(ctx.V1 & 0xFFFFu));
                    ctx.V0 = m.ReadU16(ctx.S0 + 130u);
                    ctx.V1 = m.ReadU16(ctx.S0 + 6u);
                    m.WriteU8(ctx.A1 + 12u, 0);
                    m.WriteU8(ctx.A1 + 13u, (byte)(ctx.A0 & 0xFFu));
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    m.WriteU16(ctx.A1 + 10u, (ushort)(ctx.V1 & 0xFFFFu));
                    ctx.V0 = m.ReadU8(ctx.S0 + 128u);
                    m.WriteU8(ctx.A1 + 24u, (byte)(ctx.V0 & 0xFFu));
                    ctx.V1 = m.ReadU8(ctx.S0 + 130u);
                    ctx.V0 = 417u;
                    m.WriteU16(ctx.A1 + 14u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 509u;
                    m.WriteU16(ctx.A1 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 8u;
                    m.WriteU16(ctx.A1 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU8(ctx.A1 + 25u, (byte)(ctx.V1 & 0xFFu));
                }
                else
                {
                    // The other records become zero-height strips spanning 4 units beyond the text
                    // box on each side. For example, x=128 and +128=32 give a left edge of
                    // 128−16−4 = 108 and a right edge of 152. The second record sits at the top
                    // edge (y − h/2 − 4) with 128 in the +6 channel. The rest sit at the bottom
                    // edge with 128 in +5.
                    m.WriteU8(ctx.A1 + 7u, (byte)(ctx.V0 & 0xFFu));
                    ctx.V1 = m.ReadU16(ctx.S0 + 128u);
                    ctx.V0 = m.ReadU16(ctx.S0 + 2u);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 - 4u;
                    m.WriteU16(ctx.A1 + 32u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 8u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V1 = m.ReadU16(ctx.S0 + 128u);
                    ctx.V0 = m.ReadU16(ctx.S0 + 2u);
                    m.WriteU8(ctx.A1 + 40u, 0);
                    m.WriteU8(ctx.A1 + 28u, 0);
                    m.WriteU8(ctx.A1 + 16u, 0);
                    m.WriteU8(ctx.A1 + 4u, 0);
                    m.WriteU8(ctx.A1 + 41u, 0);
                    m.WriteU8(ctx.A1 + 29u, 0);
                    m.WriteU8(ctx.A1 + 17u, 0);
                    m.WriteU8(ctx.A1 + 5u, 0);
                    m.WriteU8(ctx.A1 + 42u, 0);
                    m.WriteU8(ctx.A1 + 30u, 0);
                    m.WriteU8(ctx.A1 + 18u, 0);
                    m.WriteU8(ctx.A1 + 6u, 0);
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 + 4u;
                    m.WriteU16(ctx.A1 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 20u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 1u;
                    if (ctx.A2 == ctx.V0)
                    {
                        ctx.V1 = m.ReadU16(ctx.S0 + 130u);
                        ctx.V0 = m.ReadU16(ctx.S0 + 6u);
                        m.WriteU8(ctx.A1 + 42u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 30u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 18u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 6u, (byte)(ctx.A0 & 0xFFu));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 - ctx.V1;
                        ctx.V0 = ctx.V0 - 4u;
                    }
                    else
                    {
                        ctx.V1 = m.ReadU16(ctx.S0 + 130u);
                        ctx.V0 = m.ReadU16(ctx.S0 + 6u);
                        m.WriteU8(ctx.A1 + 41u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 29u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 17u, (byte)(ctx.A0 & 0xFFu));
                        m.WriteU8(ctx.A1 + 5u, (byte)(ctx.A0 & 0xFFu));
                        ctx.V1 = ctx.V1 >> 1;
                        ctx.V0 = ctx.V0 + ctx.V1;
                        ctx.V0 = ctx.V0 + 4u;
                    }
                    m.WriteU16(ctx.A1 + 46u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 34u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 22u, (ushort)(ctx.V0 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 10u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 508u;
                    m.WriteU16(ctx.A1 + 38u, (ushort)(ctx.V0 & 0xFFFFu));
                    ctx.V0 = 17u;
                    m.WriteU16(ctx.A1 + 50u, (ushort)(ctx.V0 & 0xFFFFu));
                }
                ctx.A1 = m.ReadU32(ctx.A1);
                ctx.A2 = ctx.A2 + 1u;
                if (ctx.A1 == 0u) break;
            }
        }
        ctx.V0 = m.ReadU16(ctx.S0 + 44u);
        ctx.V0 = ctx.V0 + 1u;
        goto LOC_StoreTextStep;

    LOC_801C8830:
        ctx.V0 = m.ReadU16(ctx.S0 + 128u);
        ctx.V1 = m.ReadU16(ctx.S0 + 130u);
        ctx.V0 = ctx.V0 >> 1;
        product = (long)(int)ctx.V0 * (int)ctx.V1;
        ctx.LO = (uint)product;
        ctx.HI = (uint)(product >> 32);
        ctx.S2 = 2148007936u;
        ctx.S2 -= 4124u;
        ctx.S1 = ctx.S2;
        ctx.A0 = m.ReadU32(ctx.S0 + 124u);
        ctx.A2 = 0u;
        ctx.V0 = ctx.LO;
        m.WriteU16(ctx.SP + 40u, 0);
        if ((int)ctx.V0 > 0)
        {
            while (true)
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                m.WriteU8(ctx.S1, 0);
                ctx.V0 = m.ReadU16(ctx.S0 + 128u);
                ctx.V1 = m.ReadU16(ctx.S0 + 130u);
                ctx.V0 = ctx.V0 >> 1;
                product = (long)(int)ctx.V0 * (int)ctx.V1;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
                ctx.A2 = ctx.A2 + 1u;
                ctx.V0 = ctx.LO;
                ctx.V0 = ((int)ctx.A2 < (int)ctx.V0) ? 1u : 0u;
                ctx.S1 = ctx.S1 + 1u;
                if (ctx.V0 == 0u) break;
            }
            ctx.S1 = ctx.S2;
        }
        ctx.S3 = 1u;
        // Renders the text after the size bytes until a zero byte. A byte of 1 moves the
        // destination to buffer + (+128)*8 (256 for a size of 32) and resets the cursor halfword.
        // A3 passes half of +128 to each BlitChar_no3 call.
        while (true)
        {
            global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
            ctx.V0 = m.ReadU8(ctx.A0);
            ctx.A1 = 0u;
            if (ctx.V0 == 0u) break;
            ctx.A1 = ctx.SP + 40u;
            if (ctx.V0 == ctx.S3)
            {
                ctx.V0 = m.ReadU16(ctx.S0 + 128u);
                ctx.A0 = ctx.A0 + 1u;
                m.WriteU16(ctx.SP + 40u, 0);
                ctx.V0 = ctx.V0 << 3;
                ctx.S1 = ctx.S2 + ctx.V0;
                continue;
            }
            ctx.A3 = m.ReadU16(ctx.S0 + 128u);
            ctx.A2 = ctx.S1;
            ctx.A3 = ctx.A3 >> 1;
            ctx.RA = 2149353680u;
            global::Recompiled.SoTN_no3.BlitChar_no3(ctx, memory);
            ctx.A0 = ctx.V0;
        }
        // Uploads the buffer with LoadTPage. A1 is 0 from the last loop pass and A2 and A3 are set
        // to 0. The stack words are 384 and the two sizes.
        ctx.A0 = ctx.S2;
        ctx.V0 = 384u;
        m.WriteU32(ctx.SP + 16u, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S0 + 128u);
        ctx.A2 = 0u;
        m.WriteU32(ctx.SP + 20u, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S0 + 130u);
        ctx.A3 = 0u;
        m.WriteU32(ctx.SP + 24u, ctx.V0);
        ctx.RA = 2149353728u;
        global::Recompiled.SoTN_main.LoadTPage(ctx, memory);
        goto LOC_NextTextStep;

    LOC_801C8908:
        ctx.V0 = m.ReadU16(ctx.S0 + 134u);
        ctx.V1 = m.ReadU32(ctx.S0 + 100u);
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S0 + 134u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 2148007936u;
        ctx.At += ctx.V0;
        ctx.A1 = m.ReadU32(ctx.At + 28652u);
        ctx.A2 = 0u;
        if (ctx.A1 != 0u)
        {
            while (true)
            {
                global::ZalriVel.Runtime.Interrupts.Poll(ctx, memory);
                ctx.V0 = m.ReadU16(ctx.S0 + 130u);
                ctx.V1 = m.ReadU16(ctx.S0 + 134u);
                ctx.V0 = ctx.V0 + 8u;
                product = (long)(int)ctx.V0 * (int)ctx.V1;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
                ctx.V0 = ctx.LO;
                if ((int)ctx.V0 < 0)
                {
                    ctx.V0 = ctx.V0 + 7u;
                }
                ctx.V0 = (uint)((int)ctx.V0 >> 3);
                // The first record's lower edge (+46/+34) is placed that offset below its top, and
                // the others' upper edge that offset above their bottom. Each frame also lowers a
                // color byte pair by 16.
                if (ctx.A2 == 0u)
                {
                    ctx.V1 = m.ReadU16(ctx.A1 + 10u);
                    ctx.A0 = m.ReadU8(ctx.A1 + 18u);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.A0 = ctx.A0 - 16u;
                    m.WriteU16(ctx.A1 + 46u, (ushort)(ctx.V1 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 34u, (ushort)(ctx.V1 & 0xFFFFu));
                    m.WriteU8(ctx.A1 + 18u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A1 + 6u, (byte)(ctx.A0 & 0xFFu));
                }
                else
                {
                    ctx.V1 = m.ReadU16(ctx.A1 + 34u);
                    ctx.A0 = m.ReadU8(ctx.A1 + 41u);
                    ctx.V1 = ctx.V1 - ctx.V0;
                    ctx.A0 = ctx.A0 - 16u;
                    m.WriteU16(ctx.A1 + 22u, (ushort)(ctx.V1 & 0xFFFFu));
                    m.WriteU16(ctx.A1 + 10u, (ushort)(ctx.V1 & 0xFFFFu));
                    m.WriteU8(ctx.A1 + 41u, (byte)(ctx.A0 & 0xFFu));
                    m.WriteU8(ctx.A1 + 29u, (byte)(ctx.A0 & 0xFFu));
                }
                ctx.A1 = m.ReadU32(ctx.A1);
                ctx.A2 = ctx.A2 + 1u;
                if (ctx.A1 == 0u) break;
            }
        }
        // After 8 frames the counter reaches 8 and control falls through to advance the step.
        // Before that, the handler returns directly.
        ctx.V1 = m.ReadU16(ctx.S0 + 134u);
        ctx.V0 = 8u;
        if (ctx.V1 != ctx.V0) goto LOC_TextReturn;

    LOC_NextTextStep:
        ctx.V0 = m.ReadU16(ctx.S0 + 44u);
        m.WriteU16(ctx.S0 + 134u, 0);
        ctx.V0 = ctx.V0 + 1u;

    LOC_StoreTextStep:
        m.WriteU16(ctx.S0 + 44u, (ushort)(ctx.V0 & 0xFFFFu));
        goto LOC_TextReturn;

    LOC_801C8A0C:
        ctx.V1 = m.ReadU32(ctx.S0 + 100u);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 2148007936u;
        ctx.At += ctx.V0;
        m.WriteU16(ctx.At + 28702u, 0);
        ctx.V0 = m.ReadU16(ctx.S0 + 134u);
        ctx.V0 = ctx.V0 + 1u;
        m.WriteU16(ctx.S0 + 134u, (ushort)(ctx.V0 & 0xFFFFu));
        ctx.V1 = m.ReadU16(ctx.S0 + 134u);
        ctx.V0 = m.ReadU16(ctx.S0 + 48u);
        ctx.V0 = (ctx.V0 < ctx.V1) ? 1u : 0u;
        if (ctx.V0 != 0u)
        {
            ctx.A0 = ctx.S0;
            ctx.RA = 2149354084u;
            global::Recompiled.SoTN_no3.DestroyEntity_no3(ctx, memory);
        }

    LOC_TextReturn:
        ctx.RA = m.ReadU32(ctx.SP + 72u);
        ctx.S3 = m.ReadU32(ctx.SP + 68u);
        ctx.S2 = m.ReadU32(ctx.SP + 64u);
        ctx.S1 = m.ReadU32(ctx.SP + 60u);
        ctx.S0 = m.ReadU32(ctx.SP + 56u);
        ctx.SP = ctx.SP + 80u;
    }
}
