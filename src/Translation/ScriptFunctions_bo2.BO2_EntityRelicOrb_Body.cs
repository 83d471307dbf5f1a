/*
 * Runs one update of a game object whose pointer arrives in A0, working on the emulated CPU
 * registers in ctx and on memory through m. The 16-bit step at +0x2C selects a handler through a
 * ten-entry address table at 0x801A2108. The handlers allocate a chain of 52-byte drawing records,
 * whose index is kept at +0x64, and render text into a scratch buffer with BO2_BlitChar and
 * LoadTPage. They then animate those records over timed phases and either advance the step or
 * destroy the object through 0x801AAA88. Most handlers of the first group end in a shared tail:
 * while the step is below 2 it blinks the object and spawns small fading records, and then it
 * animates them. Handlers from case_801AE388 on reach the object through S0 and leave through
 * epilogueShort.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_bo2
{
    static void BO2_EntityRelicOrb_Body(CpuContext ctx, IMemory memory)
    {
        var m = new ScriptMemory(memory, "bo2", 0x801B6840, true);
        // Reserves a 0x50-byte frame. Saved registers sit at 0x30–0x48, SP+0x20..0x28 hold a
        // rectangle and a text cursor as scratch, and SP+0x10..0x18 carry the extra arguments for
        // LoadTPage.
        ctx.SP -= 0x50;
        m.WriteU32(ctx.SP + 0x34, ctx.S1);
        // S1 keeps the object pointer for the first group of handlers and the shared tail; the
        // caller's S1 is saved first so the epilogue can restore it.
        ctx.S1 = ctx.A0;
        m.WriteU32(ctx.SP + 0x48, ctx.RA);
        m.WriteU32(ctx.SP + 0x44, ctx.S5);
        m.WriteU32(ctx.SP + 0x40, ctx.S4);
        m.WriteU32(ctx.SP + 0x3C, ctx.S3);
        m.WriteU32(ctx.SP + 0x38, ctx.S2);
        m.WriteU32(ctx.SP + 0x30, ctx.S0);
        // V0 is the parameter at +0x30 and V1 the step at +0x2C. S4 keeps the parameter without
        // bit 15 and later serves as an index into a byte table and a 16-byte-entry table.
        ctx.V0 = m.ReadU16(ctx.S1 + 0x30);
        ctx.V1 = m.ReadU16(ctx.S1 + 0x2C);
        if (ctx.V1 == 0)
        {
            ctx.S4 = ctx.V0 & 0x7FFF;
        }
        else
        {
            ctx.S4 = ctx.V0 & 0x7FFF;
            // For steps 1 through 4, a nonzero byte at +0x48 forces the step to 5. Steps of 5 and
            // above go straight to the range check, and step 0 is left alone.
            ctx.V0 = (uint)(ctx.V1 < 0x5 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = (uint)(ctx.V1 < 0xA ? 1 : 0);
                goto rangeChecked;
            }
            ctx.V0 = (uint)(ctx.V1 < 0xA ? 1 : 0);
            ctx.V0 = m.ReadU8(ctx.S1 + 0x48);
            if (ctx.V0 == 0)
            {
                ctx.V0 = 0x5;
            }
            else
            {
                ctx.V0 = 0x5;
                // The step is stored and read back so that V1 indexes the table with the new
                // value; step 3 with +0x48 set dispatches as step 5.
                m.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0));
                ctx.V1 = m.ReadU16(ctx.S1 + 0x2C);
            }
        }
        ctx.V0 = (uint)(ctx.V1 < 0xA ? 1 : 0);
    // Steps of 10 and above have no table entry and jump straight to the shared tail at
    // case_801AE018.
    rangeChecked:
        if (ctx.V0 == 0)
        {
            ctx.V0 = ctx.V1 << 2;
            goto case_801AE018;
        }
        ctx.V0 = ctx.V1 << 2;
        // The entry address is 0x801A2108 + step*4, so step 3 reads 0x801A2114. The word loaded
        // there is matched against the known handler addresses.
        ctx.At = 0x801A0000;
        ctx.At += ctx.V0;
        ctx.V0 = m.ReadU32(ctx.At + 0x2108);
        uint jumpTarget = ctx.V0;
        switch (jumpTarget)
        {
            case 0x801AD7D8: goto case_801AD7D8;
            case 0x801AD9A8: goto case_801AD9A8;
            case 0x801ADA08: goto case_801ADA08;
            case 0x801ADBC8: goto case_801ADBC8;
            case 0x801ADC90: goto case_801ADC90;
            case 0x801ADD40: goto case_801ADD40;
            case 0x801ADEB8: goto case_801ADEB8;
            case 0x801AE018: goto case_801AE018;
            case 0x801AE388: goto case_801AE388;
            case 0x801AE46C: goto case_801AE46C;
            case 0x801AE648: goto case_801AE648;
            case 0x801AE720: goto case_801AE720;
            case 0x801AE824: goto case_801AE824;
            // Any other table value is invoked through Dispatcher, and the method returns right
            // after that call.
            default: Dispatcher.Call(ctx, memory, ctx.V0); return;
        }
    case_801AD7D8:
        ctx.V0 = ctx.S4 & 0xFFFF;
        ctx.At = 0x80090000;
        ctx.At += ctx.V0;
        ctx.V0 = m.ReadU8(ctx.At + 0x7964);
        ctx.V0 = ctx.V0 & 0x1;
        if (ctx.V0 != 0)
        {
            goto destroyEntity;
        }
        // BO2_InitializeEntity receives the data block at 0x801804C4 in A0. Here and before every
        // later call, RA is loaded with the return address the callee expects.
        ctx.A0 = 0x80180000;
        ctx.A0 += 0x4C4;
        ctx.S0 = 0;
        ctx.RA = 0x801AD808;
        SoTN_bo2.BO2_InitializeEntity(ctx, memory);
        // S5 points at a table of halfword slots at 0x801B68F4. The loop finds the first slot
        // holding zero among indices 0–30 and leaves its index in S0, or leaves S0 at 31 when
        // every slot is taken.
        ctx.S5 = 0x801B0000;
        ctx.S5 += 0x68F4;
        ctx.V0 = ctx.S0 << 16;
        while (true)
        {
            // Every loop body in this method begins with Interrupts.Poll.
            Interrupts.Poll(ctx, memory);
            // S0 is kept in the upper half of V0, so an arithmetic shift right by 15 yields the
            // sign-extended index times two, which is the slot's byte offset; index 5 gives offset
            // 10.
            ctx.V0 = (uint)((int)ctx.V0 >> 15);
            ctx.V0 = ctx.V0 + ctx.S5;
            ctx.V0 = m.ReadU16(ctx.V0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.S0 + 1;
                goto slotFound;
            }
            ctx.V0 = ctx.S0 + 1;
            ctx.S0 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = (uint)((int)ctx.V0 < 31 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                break;
            }
            ctx.V0 = ctx.S0 << 16;
        }
        ctx.V0 = ctx.S0 << 16;
    slotFound:
        ctx.V0 = ctx.S0 << 16;
        ctx.S3 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = (uint)((int)ctx.S3 < 31 ? 1 : 0);
        if (ctx.V0 == 0)
        {
            ctx.A0 = 0x4;
        }
        else
        {
            ctx.A0 = 0x4;
            ctx.V0 = 0x80040000;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7. Its
            // result, sign-extended from 16 bits, is a record index, and -1 means nothing was
            // allocated.
            ctx.V0 = m.ReadU32(ctx.V0 - 0x3848);
            ctx.A1 = 0x7;
            ctx.RA = 0x801AD86C;
            Dispatcher.Call(ctx, memory, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.S2 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFF;
            if (ctx.S2 != ctx.V0)
            {
                ctx.V1 = 0x800000;
                goto slotAllocated;
            }
            ctx.V1 = 0x800000;
        }
        // Reached when no slot is free or the allocator returned -1. Clearing the step makes the
        // next update run this setup again.
        m.WriteU16(ctx.S1 + 0x2C, 0);
        goto epilogue;
    slotAllocated:
        ctx.V0 = m.ReadU32(ctx.S1 + 0x34);
        m.WriteU32(ctx.S1 + 0x64, ctx.S2);
        m.WriteU16(ctx.S1 + 0x8C, (ushort)(ctx.S0));
        ctx.V0 = ctx.V0 | ctx.V1;
        m.WriteU32(ctx.S1 + 0x34, ctx.V0);
        ctx.V0 = ctx.S3 << 1;
        ctx.V0 = ctx.V0 + ctx.S5;
        ctx.V1 = 0x10;
        m.WriteU16(ctx.V0, (ushort)(ctx.V1));
        ctx.V1 = 0x80040000;
        // Takes entry S4 (16 bytes each) of the table whose base is stored at 0x8003C850. Its
        // halfwords at +8 and +0xA go to the routine stored at 0x8003C82C, along with the slot
        // index in A2.
        ctx.V1 = m.ReadU32(ctx.V1 - 0x37B0);
        ctx.V0 = ctx.S4 << 4;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.A0 = m.ReadU16(ctx.V0 + 0x8);
        ctx.A1 = m.ReadU16(ctx.V0 + 0xA);
        ctx.V0 = 0x80040000;
        ctx.V0 = m.ReadU32(ctx.V0 - 0x37D4);
        ctx.A2 = ctx.S3;
        ctx.RA = 0x801AD8D8;
        Dispatcher.Call(ctx, memory, ctx.V0);
        // Computes S2*52 by shifts and adds: 3*S2, then 12*S2, 13*S2 and 52*S2. Index 2 gives 104,
        // so the record sits at 0x80086FEC + 0x68 = 0x80087054. The same sequence recurs wherever
        // +0x64 is turned into a record address.
        ctx.V0 = ctx.S2 << 1;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        if (ctx.A2 == 0)
        {
            ctx.A3 = 0;
        }
        else
        {
            // Derives per-slot values that place slot S0 as a 16x16 cell in a grid eight cells
            // wide. For S0 = 9: S0&7 = 1 gives bytes 0x11 and 0x1F, S0&0x18 = 8 gives 0x91 and
            // 0x9F, and T1 = 0x1D9.
            ctx.A3 = 0;
            ctx.T3 = 0x8;
            ctx.T2 = 0x1A;
            ctx.T1 = ctx.S0 + 0x1D0;
            ctx.V1 = ctx.S0;
            ctx.V0 = ctx.V1 & 0x7;
            ctx.V0 = ctx.V0 << 4;
            ctx.T0 = ctx.V0 | 0x1;
            ctx.A1 = ctx.V0 | 0xF;
            ctx.V1 = ctx.V1 & 0x18;
            ctx.V1 = ctx.V1 << 1;
            ctx.A0 = ctx.V1 | 0x81;
            ctx.V1 = ctx.V1 | 0x8F;
            // Walks the chain through the link word at offset 0. Only the first record gets the
            // cell values and 6 at +0x32; each later record gets 8 at +0x32, and every record gets
            // 0x7E at +0x26.
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                if (ctx.A3 == 0)
                {
                    ctx.V0 = 0x6;
                }
                else
                {
                    ctx.V0 = 0x6;
                    m.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.T3));
                    goto primHeaderDone;
                }
                m.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.T2));
                m.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.T1));
                m.WriteU8(ctx.A2 + 0x24, (byte)(ctx.T0));
                m.WriteU8(ctx.A2 + 0xC, (byte)(ctx.T0));
                m.WriteU8(ctx.A2 + 0x30, (byte)(ctx.A1));
                m.WriteU8(ctx.A2 + 0x18, (byte)(ctx.A1));
                m.WriteU8(ctx.A2 + 0x19, (byte)(ctx.A0));
                m.WriteU8(ctx.A2 + 0xD, (byte)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x31, (byte)(ctx.V1));
                m.WriteU8(ctx.A2 + 0x25, (byte)(ctx.V1));
                m.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0));
            primHeaderDone:
                ctx.V0 = 0x7E;
                m.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0));
                ctx.A2 = m.ReadU32(ctx.A2);
                if (ctx.A2 == 0)
                {
                    break;
                }
                ctx.A3 = ctx.A3 + 1;
            }
            ctx.A3 = ctx.A3 + 1;
        }
        // Sets the starting motion state. The bobbing handler then counts +0x90 down from 0x40
        // while adding the value at +0x94 (-0x200) to +0xC.
        ctx.V0 = 0xFFFF8000;
        m.WriteU16(ctx.S1 + 0x4, (ushort)(ctx.V0));
        ctx.V0 = 0x4000;
        m.WriteU32(ctx.S1 + 0xC, ctx.V0);
        ctx.V0 = 0x40;
        m.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V0));
        ctx.V0 = 0xFFFFFE00;
        m.WriteU32(ctx.S1 + 0x94, ctx.V0);
        goto case_801AE018;
    case_801AD9A8:
        ctx.V0 = m.ReadU32(ctx.S1 + 0xC);
        ctx.V1 = m.ReadU16(ctx.S1 + 0x90);
        ctx.A0 = m.ReadU32(ctx.S1 + 0x94);
        ctx.V1 = ctx.V1 - 1;
        ctx.V0 = ctx.V0 + ctx.A0;
        m.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V1));
        ctx.V1 = ctx.V1 & 0xFFFF;
        if (ctx.V1 != 0)
        {
            m.WriteU32(ctx.S1 + 0xC, ctx.V0);
        }
        else
        {
            m.WriteU32(ctx.S1 + 0xC, ctx.V0);
            ctx.V0 = m.ReadU32(ctx.S1 + 0x94);
            ctx.V1 = 0x40;
            m.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V1));
            ctx.V0 = 0 - ctx.V0;
            m.WriteU32(ctx.S1 + 0x94, ctx.V0);
        }
        ctx.RA = 0x801AD9E8;
        // After func_801AAE3C, the slot at 0x801B68F4 + 2 * (signed +0x8C) is written with 0x10
        // again on every call. This handler does not change the step.
        SoTN_bo2.func_801AAE3C(ctx, memory);
        ctx.V0 = (uint)(short)m.ReadU16(ctx.S1 + 0x8C);
        ctx.V1 = 0x10;
        ctx.V0 = ctx.V0 << 1;
        ctx.At = 0x801B0000;
        ctx.At += ctx.V0;
        m.WriteU16(ctx.At + 0x68F4, (ushort)(ctx.V1));
        goto case_801AE018;
    case_801ADA08:
        ctx.S0 = ctx.S4 & 0xFFFF;
        ctx.A0 = ctx.S0;
        ctx.V0 = 0x80040000;
        ctx.V0 = m.ReadU32(ctx.V0 - 0x37B8);
        ctx.A1 = 0x2000;
        ctx.RA = 0x801ADA24;
        Dispatcher.Call(ctx, memory, ctx.V0);
        ctx.V0 = (uint)(ctx.S0 < 0x16 ? 1 : 0);
        if (ctx.V0 != 0)
        {
            ctx.A0 = ctx.SP + 0x20;
        }
        else
        {
            ctx.A0 = ctx.SP + 0x20;
            ctx.V0 = (uint)(ctx.S0 < 0x14 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.A1 = 0;
                goto flagsToggled;
            }
            ctx.A1 = 0;
            ctx.At = 0x80090000;
            ctx.At += ctx.S0;
            ctx.V0 = m.ReadU8(ctx.At + 0x7964);
            ctx.V0 = ctx.V0 ^ 0x2;
            ctx.At = 0x80090000;
            ctx.At += ctx.S0;
            m.WriteU8(ctx.At + 0x7964, (byte)(ctx.V0));
        }
        ctx.A1 = 0;
    flagsToggled:
        ctx.A2 = 0;
        ctx.A3 = 0;
        // Sets flag 0x10000, then builds a rectangle at SP+0x20 as four halfwords (0, 0x100, 0x40,
        // 0x10). DialogueGlyphs.Clear receives its address in A0.
        ctx.V0 = m.ReadU32(ctx.S1 + 0x34);
        ctx.V1 = 0x10000;
        ctx.V0 = ctx.V0 | ctx.V1;
        m.WriteU32(ctx.S1 + 0x34, ctx.V0);
        ctx.V0 = 0x100;
        m.WriteU16(ctx.SP + 0x22, (ushort)(ctx.V0));
        ctx.V0 = 0x40;
        m.WriteU16(ctx.SP + 0x24, (ushort)(ctx.V0));
        ctx.V0 = 0x10;
        m.WriteU16(ctx.SP + 0x20, 0);
        m.WriteU16(ctx.SP + 0x26, (ushort)(ctx.V0));
        ctx.RA = 0x801ADA98;
        DialogueGlyphs.Clear(ctx, m);
        ctx.A3 = 0;
        // Fills three records. The first gets fixed texture and size values and 6 at +0x32. The
        // other two have all four corners collapsed to (0x80, 0xA7), their colour bytes zeroed,
        // and 0x11 at +0x32, ready to be expanded in later phases.
        ctx.T0 = 0x10;
        ctx.A0 = 0x80;
        ctx.V1 = m.ReadU32(ctx.S1 + 0x64);
        ctx.A1 = 0xA7;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        do
        {
            Interrupts.Poll(ctx, memory);
            if (ctx.A3 != 0)
            {
                ctx.V0 = 0x3;
            }
            else
            {
                ctx.V0 = 0x3;
                ctx.V0 = 0x6;
                m.WriteU8(ctx.A2 + 0x7, (byte)(ctx.V0));
                ctx.V0 = 0xA0;
                m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0));
                ctx.V0 = 0xF0;
                m.WriteU8(ctx.A2 + 0x18, (byte)(ctx.V0));
                ctx.V0 = 0x1A1;
                m.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.V0));
                ctx.V0 = 0x1FE;
                m.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0));
                ctx.V0 = 0x8;
                m.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.T0));
                m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.T0));
                m.WriteU8(ctx.A2 + 0xC, 0);
                m.WriteU8(ctx.A2 + 0xD, 0);
                m.WriteU8(ctx.A2 + 0x19, (byte)(ctx.T0));
                goto nextPrim;
            }
            m.WriteU8(ctx.A2 + 0x7, (byte)(ctx.V0));
            ctx.V0 = 0x1;
            m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.A1));
            m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A1));
            m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A1));
            m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A1));
            m.WriteU8(ctx.A2 + 0x28, 0);
            m.WriteU8(ctx.A2 + 0x1C, 0);
            m.WriteU8(ctx.A2 + 0x10, 0);
            m.WriteU8(ctx.A2 + 0x4, 0);
            m.WriteU8(ctx.A2 + 0x29, 0);
            m.WriteU8(ctx.A2 + 0x1D, 0);
            m.WriteU8(ctx.A2 + 0x11, 0);
            m.WriteU8(ctx.A2 + 0x5, 0);
            m.WriteU8(ctx.A2 + 0x2A, 0);
            m.WriteU8(ctx.A2 + 0x1E, 0);
            m.WriteU8(ctx.A2 + 0x12, 0);
            // Record 1 lights the byte group +0x6/+0x12/+0x1E/+0x2A with 0x80, and record 2 lights
            // the group +0x5/+0x11/+0x1D/+0x29. The later phases fade exactly these groups.
            if (ctx.A3 != ctx.V0)
            {
                m.WriteU8(ctx.A2 + 0x6, 0);
            }
            else
            {
                m.WriteU8(ctx.A2 + 0x6, 0);
                m.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x12, (byte)(ctx.A0));
                m.WriteU8(ctx.A2 + 0x6, (byte)(ctx.A0));
                goto colorsDone;
            }
            m.WriteU8(ctx.A2 + 0x29, (byte)(ctx.A0));
            m.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.A0));
            m.WriteU8(ctx.A2 + 0x11, (byte)(ctx.A0));
            m.WriteU8(ctx.A2 + 0x5, (byte)(ctx.A0));
        colorsDone:
            ctx.V0 = 0x1FD;
            m.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0));
            ctx.V0 = 0x11;
        nextPrim:
            m.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
        } while (ctx.V0 != 0);
        // Advances the step by one through storeStep.
        ctx.V0 = m.ReadU16(ctx.S1 + 0x2C);
        ctx.V0 = ctx.V0 + 1;
        goto storeStep;
    case_801ADBC8:
        ctx.S0 = 0;
        ctx.S3 = 0x80080000;
        ctx.S3 = ctx.S3 - 0x101C;
        ctx.V0 = ctx.S3;
        ctx.A0 = 0x80180000;
        ctx.A0 = m.ReadU32(ctx.A0 + 0x15B8);
        // Clears 0xC00 bytes at 0x8007EFE4. A3 runs from 0xBFF down to 0 with one write per value,
        // 3072 writes in all, before it goes negative.
        ctx.A3 = 0xBFF;
        m.WriteU16(ctx.SP + 0x28, 0);
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            m.WriteU8(ctx.V0, 0);
            ctx.A3 = ctx.A3 - 1;
            if ((int)ctx.A3 < 0)
            {
                break;
            }
            ctx.V0 = ctx.V0 + 0x1;
        }
        ctx.V0 = ctx.V0 + 0x1;
        m.WriteU16(ctx.SP + 0x28, 0);
        // S2 = S4*16, the byte offset of this parameter's entry in the table whose base is stored
        // at 0x8003C850.
        ctx.S2 = ctx.S4 << 4;
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            // Each nonzero character goes to BO2_BlitChar with the cursor at SP+0x28, the buffer
            // in A2 and 0xC0 in A3, and the pointer it returns becomes the next character. At the
            // first zero byte, the first word of that table entry becomes the new string; the
            // second zero byte ends the loop.
            ctx.V0 = m.ReadU8(ctx.A0);
            if (ctx.V0 != 0)
            {
                ctx.A1 = ctx.SP + 0x28;
            }
            else
            {
                ctx.A1 = ctx.SP + 0x28;
                if (ctx.S0 != 0)
                {
                    ctx.S0 = 1;
                    break;
                }
                ctx.S0 = 1;
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 0x37B0);
                ctx.V0 = ctx.S2 + ctx.V0;
                ctx.A0 = m.ReadU32(ctx.V0);
                continue;
            }
            ctx.A2 = ctx.S3;
            ctx.A3 = 0xC0;
            ctx.RA = 0x801ADC40;
            SoTN_bo2.BO2_BlitChar(ctx, memory);
            ctx.A0 = ctx.V0;
        }
        // Passes the buffer to LoadTPage, with 0x100, 0x180 and 0x10 as stack arguments at
        // SP+0x10..0x18.
        ctx.A0 = ctx.S3;
        ctx.A1 = 0;
        ctx.A2 = 0;
        ctx.A3 = 0;
        ctx.V0 = 0x100;
        m.WriteU32(ctx.SP + 0x10, ctx.V0);
        ctx.V0 = 0x180;
        m.WriteU32(ctx.SP + 0x14, ctx.V0);
        ctx.V0 = 0x10;
        m.WriteU32(ctx.SP + 0x18, ctx.V0);
        ctx.RA = 0x801ADC74;
        SoTN_main.LoadTPage(ctx, memory);
        // Clears the timer at +0x7C, saves the final cursor value in +0x7E for the last phase, and
        // advances the step.
        ctx.V0 = m.ReadU16(ctx.S1 + 0x2C);
        m.WriteU16(ctx.S1 + 0x7C, 0);
        ctx.V1 = m.ReadU16(ctx.SP + 0x28);
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S1 + 0x7E, (ushort)(ctx.V1));
        m.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0));
        goto case_801AE018;
    case_801ADC90:
        ctx.V1 = m.ReadU32(ctx.S1 + 0x64);
        ctx.A3 = 0;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At += ctx.V0;
        ctx.A2 = m.ReadU32(ctx.At + 0x6FEC);
        do
        {
            Interrupts.Poll(ctx, memory);
            if (ctx.A3 == 0)
            {
                ctx.A0 = m.ReadU16(ctx.A2 + 0x16);
                ctx.A1 = m.ReadU16(ctx.A2 + 0x2E);
                ctx.V0 = m.ReadU16(ctx.A2 + 0x20);
                ctx.V1 = m.ReadU16(ctx.A2 + 0x2C);
                ctx.A0 = ctx.A0 - 4;
                ctx.A1 = ctx.A1 + 2;
                ctx.V0 = ctx.V0 - 3;
                ctx.V1 = ctx.V1 + 3;
                m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0));
                m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V1));
            }
            else
            {
                ctx.A0 = m.ReadU16(ctx.A2 + 0x16);
                ctx.A1 = m.ReadU16(ctx.A2 + 0x2E);
                ctx.V0 = m.ReadU16(ctx.A2 + 0x8);
                ctx.V1 = m.ReadU16(ctx.A2 + 0x14);
                ctx.A0 = ctx.A0 - 2;
                ctx.A1 = ctx.A1 + 4;
                ctx.V0 = ctx.V0 - 3;
                ctx.V1 = ctx.V1 + 3;
                m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0));
                m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V1));
            }
            m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A0));
            m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.A1));
            m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A1));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 2 ? 1 : 0);
        } while (ctx.V0 != 0);
        goto advanceTimer;
    case_801ADD40:
        ctx.A3 = 0;
        ctx.A2 = 0x92490000;
        ctx.A1 = m.ReadU16(ctx.S1 + 0x7C);
        ctx.A2 = ctx.A2 | 0x2493;
        ctx.V0 = ctx.A1 + 1;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.A0 = ctx.A1 << 4;
        ctx.A0 = ctx.A0 - ctx.A1;
        ctx.A0 = ctx.A0 << 3;
        ctx.LO = (uint)((long)(int)ctx.A0 * (long)(int)ctx.A2);
        ctx.HI = (uint)(((long)(int)ctx.A0 * (long)(int)ctx.A2) >> 32);
        ctx.V0 = 0x80;
        // T1 and T0 are 0x80 minus and plus 12*(t+1): 0x74 and 0x8C at t = 0, 0x20 and 0xE0 at t =
        // 7.
        ctx.T1 = ctx.V0 - ctx.V1;
        ctx.T0 = ctx.V1 + 0x80;
        ctx.V1 = m.ReadU32(ctx.S1 + 0x64);
        // A1 = 2t indexes four halfword tables at 0x801815BC, 0x801815CC, 0x801815DC and
        // 0x801815EC. They lie 16 bytes apart, so each has one entry per timer value 0–7, and each
        // entry is offset by 0xA7 when used.
        ctx.A1 = ctx.A1 << 1;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At += ctx.V0;
        ctx.A2 = m.ReadU32(ctx.At + 0x6FEC);
        ctx.V0 = ctx.HI;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = (uint)((int)ctx.V0 >> 2);
        ctx.A0 = (uint)((int)ctx.A0 >> 31);
        ctx.A0 = ctx.V0 - ctx.A0;
        // In the first record worked on, the x corners start at 0x68 and 0x98 and cross: A0+0x68
        // reaches 0xE0 and 0x98−A0 reaches 0x20 at t = 7, while the other pair spreads to T1 and
        // T0. Each call also takes 16 from two colour bytes, so the 0x80 set earlier reaches 0
        // after 8 calls.
        do
        {
            Interrupts.Poll(ctx, memory);
            if (ctx.A3 != 0)
            {
                ctx.V0 = ctx.A0 + 0x68;
            }
            else
            {
                ctx.V0 = ctx.A0 + 0x68;
                m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0));
                ctx.V0 = 0x98;
                ctx.V0 = ctx.V0 - ctx.A0;
                m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.T1));
                m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.T0));
                m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0));
                ctx.At = 0x80180000;
                ctx.At += ctx.A1;
                ctx.V0 = m.ReadU16(ctx.At + 0x15CC);
                ctx.V0 = ctx.V0 + 0xA7;
                m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0));
                m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0));
                ctx.V0 = m.ReadU8(ctx.A2 + 0x2A);
                ctx.At = 0x80180000;
                ctx.At += ctx.A1;
                ctx.V1 = m.ReadU16(ctx.At + 0x15BC);
                ctx.V0 = ctx.V0 - 16;
                ctx.V1 = ctx.V1 + 0xA7;
                m.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0));
                m.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0));
                goto sidesDone;
            }
            m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0));
            ctx.V0 = 0x98;
            ctx.V0 = ctx.V0 - ctx.A0;
            m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V0));
            m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.T1));
            m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.T0));
            ctx.At = 0x80180000;
            ctx.At += ctx.A1;
            ctx.V0 = m.ReadU16(ctx.At + 0x15DC);
            ctx.V0 = ctx.V0 + 0xA7;
            m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0));
            m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0));
            ctx.V0 = m.ReadU8(ctx.A2 + 0x11);
            ctx.At = 0x80180000;
            ctx.At += ctx.A1;
            ctx.V1 = m.ReadU16(ctx.At + 0x15EC);
            ctx.V0 = ctx.V0 - 16;
            ctx.V1 = ctx.V1 + 0xA7;
            m.WriteU8(ctx.A2 + 0x11, (byte)(ctx.V0));
            m.WriteU8(ctx.A2 + 0x5, (byte)(ctx.V0));
        sidesDone:
            m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V1));
            m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V1));
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
        } while (ctx.V0 != 0);
    // Counts +0x7C up by one. On the 8th call it resets to 0 and the step advances, so each timed
    // phase lasts 8 calls.
    advanceTimer:
        ctx.V0 = m.ReadU16(ctx.S1 + 0x7C);
        ctx.V1 = 0x8;
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S1 + 0x7C, (ushort)(ctx.V0));
        ctx.V0 = ctx.V0 & 0xFFFF;
        if (ctx.V0 != ctx.V1)
        {
            goto case_801AE018;
        }
        ctx.V0 = m.ReadU16(ctx.S1 + 0x2C);
        m.WriteU16(ctx.S1 + 0x7C, 0);
        ctx.V0 = ctx.V0 + 1;
    storeStep:
        m.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0));
        goto case_801AE018;
    case_801ADEB8:
        ctx.V1 = m.ReadU32(ctx.S1 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        ctx.V1 = m.ReadU16(ctx.S1 + 0x7E);
        ctx.V0 = 0x80;
        m.WriteU16(ctx.A2 + 0x32, 0);
        ctx.V0 = ctx.V0 - ctx.V1;
        m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0));
        ctx.V0 = m.ReadU16(ctx.S1 + 0x7C);
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S1 + 0x7C, (ushort)(ctx.V0));
        ctx.V0 = m.ReadU16(ctx.S1 + 0x7C);
        ctx.V0 = (uint)(ctx.V0 < 0x61 ? 1 : 0);
        if (ctx.V0 != 0)
        {
            goto case_801AE018;
        }
    destroyEntity:
        ctx.A0 = ctx.S1;
        ctx.RA = 0x801ADF20;
        Dispatcher.Call(ctx, memory, 0x801AAA88);
        goto epilogue;
    resetSparkle:
        Interrupts.Poll(ctx, memory);
        ctx.V0 = 0x1A;
        m.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.V0));
        ctx.V0 = 0x1B1;
        m.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.V0));
        ctx.V0 = 0x10;
        m.WriteU8(ctx.A2 + 0x30, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x18, (byte)(ctx.V0));
        ctx.V0 = 0x50;
        m.WriteU8(ctx.A2 + 0x19, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0xD, (byte)(ctx.V0));
        ctx.V0 = 0x60;
        m.WriteU8(ctx.A2 + 0x24, 0);
        m.WriteU8(ctx.A2 + 0xC, 0);
        m.WriteU8(ctx.A2 + 0x31, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x25, (byte)(ctx.V0));
        // The table entry comes from the low 3 bits of the counter at +0x82; for example, +0x82 =
        // 10 selects entry 2, byte offset 4, in both tables.
        ctx.V1 = m.ReadU16(ctx.S1 + 0x82);
        ctx.S0 = m.ReadU16(ctx.S1 + 0x2);
        ctx.V1 = ctx.V1 & 0x7;
        ctx.V1 = ctx.V1 << 1;
        ctx.At = 0x80180000;
        ctx.At += ctx.V1;
        ctx.V0 = m.ReadU16(ctx.At + 0x15FC);
        ctx.V0 = ctx.S0 + ctx.V0;
        ctx.A0 = ctx.V0 - 0x6;
        ctx.V0 = ctx.V0 + 0x6;
        m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.A0));
        m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.A0));
        m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0));
        m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V0));
        ctx.S0 = m.ReadU16(ctx.S1 + 0x6);
        ctx.At = 0x80180000;
        ctx.At += ctx.V1;
        ctx.V1 = m.ReadU16(ctx.At + 0x160C);
        ctx.V0 = 0x80;
        m.WriteU8(ctx.A2 + 0x28, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x1C, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x10, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x4, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x29, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x11, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x5, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0));
        ctx.V1 = ctx.S0 + ctx.V1;
        ctx.A0 = ctx.V1 - 0x6;
        ctx.V1 = ctx.V1 + 0x6;
        m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A0));
        m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A0));
        m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V1));
        m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V1));
        m.WriteU8(ctx.A2 + 0x12, (byte)(ctx.V0));
        m.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0));
        ctx.V0 = 0x7F;
        m.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0));
        ctx.V0 = 0x37;
        m.WriteU8(ctx.A2 + 0x13, 0);
        m.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0));
        goto sparkleDone;
    case_801AE018:
        ctx.V0 = m.ReadU16(ctx.S1 + 0x2C);
        ctx.V0 = (uint)(ctx.V0 < 0x2 ? 1 : 0);
        if (ctx.V0 == 0)
        {
            goto animateSparkles;
        }
        ctx.A1 = 0x80040000;
        // BO2_BlinkItem receives the object in A0 and the halfword stored at 0x8003C998 in A1.
        ctx.A1 = m.ReadU16(ctx.A1 - 0x3668);
        ctx.A0 = ctx.S1;
        ctx.RA = 0x801AE03C;
        SoTN_bo2.BO2_BlinkItem(ctx, memory);
        ctx.V0 = m.ReadU32(ctx.S1 + 0x64);
        // Follows three links from the first record, so spawned quads use the fourth record of the
        // chain and beyond.
        ctx.A3 = 0x2;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 0x80080000;
        ctx.V0 = ctx.V0 + 0x6FEC;
        ctx.A2 = ctx.V1 + ctx.V0;
        do
        {
            Interrupts.Poll(ctx, memory);
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1;
        } while ((int)ctx.A3 >= 0);
        // +0x80 is a spawn delay. While it is nonzero it is decremented; at zero, up to four
        // records are scanned and the first with +0x32 == 8 is respawned. In both scan outcomes
        // the delay is reset to 4 and +0x82 advances, so a spawn attempt happens on every fifth
        // call.
        ctx.V0 = m.ReadU16(ctx.S1 + 0x80);
        if (ctx.V0 != 0)
        {
            ctx.A3 = 0;
            goto decrementDelay;
        }
        ctx.A3 = 0;
        ctx.V1 = 0x8;
        do
        {
            Interrupts.Poll(ctx, memory);
            ctx.V0 = m.ReadU16(ctx.A2 + 0x32);
            if (ctx.V0 == ctx.V1)
            {
                ctx.A3 = ctx.A3 + 1;
                goto resetSparkle;
            }
            ctx.A3 = ctx.A3 + 1;
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.V0 = (uint)((int)ctx.A3 < 4 ? 1 : 0);
        } while (ctx.V0 != 0);
    sparkleDone:
        ctx.V0 = m.ReadU16(ctx.S1 + 0x82);
        ctx.V1 = 0x4;
        m.WriteU16(ctx.S1 + 0x80, (ushort)(ctx.V1));
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S1 + 0x82, (ushort)(ctx.V0));
        goto animateSparkles;
    decrementDelay:
        ctx.V0 = m.ReadU16(ctx.S1 + 0x80);
        ctx.V0 = ctx.V0 - 0x1;
        m.WriteU16(ctx.S1 + 0x80, (ushort)(ctx.V0));
    animateSparkles:
        ctx.V0 = m.ReadU32(ctx.S1 + 0x64);
        ctx.A3 = 0x2;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 0x80080000;
        ctx.V0 = ctx.V0 + 0x6FEC;
        ctx.A2 = ctx.V1 + ctx.V0;
        do
        {
            Interrupts.Poll(ctx, memory);
            ctx.A2 = m.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1;
        } while ((int)ctx.A3 >= 0);
        if (ctx.A2 == 0)
        {
            ctx.A3 = 0x8;
        }
        else
        {
            ctx.A3 = 0x8;
            do
            {
                Interrupts.Poll(ctx, memory);
                ctx.V0 = m.ReadU16(ctx.A2 + 0x32);
                if (ctx.V0 != ctx.A3)
                {
                    // The age byte picks the motion. When age&3 is nonzero, +0x16 and +0x2E move
                    // up 1 and +0xA and +0x22 take their old values. When the age is a multiple of
                    // 4, +0x22/+0x2E move up 2, +0x20 moves right 1 and +0x2C left 1, and +8 and
                    // +0x14 take the old x values.
                    ctx.V0 = m.ReadU8(ctx.A2 + 0x13);
                    ctx.V0 = ctx.V0 & 0x3;
                    if (ctx.V0 != 0)
                    {
                        ctx.V1 = m.ReadU16(ctx.A2 + 0x16);
                        ctx.A0 = m.ReadU16(ctx.A2 + 0x2E);
                        ctx.V0 = ctx.V1 - 1;
                        m.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0));
                        ctx.V0 = ctx.A0 - 1;
                        m.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V1));
                        m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V0));
                        m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A0));
                    }
                    else
                    {
                        ctx.V0 = m.ReadU16(ctx.A2 + 0x2E);
                        ctx.V1 = m.ReadU16(ctx.A2 + 0x20);
                        ctx.A0 = m.ReadU16(ctx.A2 + 0x2C);
                        ctx.V0 = ctx.V0 - 2;
                        m.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V0));
                        m.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V0));
                        ctx.V0 = ctx.V1 + 1;
                        m.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0));
                        ctx.V0 = ctx.A0 - 1;
                        m.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V1));
                        m.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0));
                        m.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.A0));
                    }
                    // Every update lowers all three colour channels by 6 and increments the age.
                    // When the age reaches 17, +0x32 returns to 8; a quad that started at 0x80
                    // retires at 0x80 − 17·6 = 0x1A.
                    ctx.V1 = m.ReadU8(ctx.A2 + 0x28);
                    ctx.A0 = m.ReadU8(ctx.A2 + 0x29);
                    ctx.V0 = m.ReadU8(ctx.A2 + 0x13);
                    ctx.V1 = ctx.V1 - 6;
                    ctx.V0 = ctx.V0 + 1;
                    m.WriteU8(ctx.A2 + 0x13, (byte)(ctx.V0));
                    ctx.V0 = m.ReadU8(ctx.A2 + 0x2A);
                    ctx.A1 = m.ReadU8(ctx.A2 + 0x13);
                    ctx.A0 = ctx.A0 - 6;
                    m.WriteU8(ctx.A2 + 0x28, (byte)(ctx.V1));
                    m.WriteU8(ctx.A2 + 0x1C, (byte)(ctx.V1));
                    m.WriteU8(ctx.A2 + 0x10, (byte)(ctx.V1));
                    m.WriteU8(ctx.A2 + 0x4, (byte)(ctx.V1));
                    m.WriteU8(ctx.A2 + 0x29, (byte)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x11, (byte)(ctx.A0));
                    m.WriteU8(ctx.A2 + 0x5, (byte)(ctx.A0));
                    ctx.V0 = ctx.V0 - 6;
                    ctx.A1 = (uint)(ctx.A1 < 17 ? 1 : 0);
                    m.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0));
                    m.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0));
                    m.WriteU8(ctx.A2 + 0x12, (byte)(ctx.V0));
                    if (ctx.A1 != 0)
                    {
                        m.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0));
                    }
                    else
                    {
                        m.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0));
                        m.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.A3));
                    }
                }
                ctx.A2 = m.ReadU32(ctx.A2);
            } while (ctx.A2 != 0);
        }
    epilogue:
        ctx.RA = m.ReadU32(ctx.SP + 0x48);
        ctx.S5 = m.ReadU32(ctx.SP + 0x44);
        ctx.S4 = m.ReadU32(ctx.SP + 0x40);
        ctx.S3 = m.ReadU32(ctx.SP + 0x3C);
        ctx.S2 = m.ReadU32(ctx.SP + 0x38);
        ctx.S1 = m.ReadU32(ctx.SP + 0x34);
        ctx.S0 = m.ReadU32(ctx.SP + 0x30);
        ctx.SP = ctx.SP + 0x50;
        return;
    case_801AE388:
        ctx.A0 = 0x80180000;
        ctx.A0 = ctx.A0 + 0x4C4;
        ctx.RA = 0x801AE398;
        SoTN_bo2.BO2_InitializeEntity(ctx, memory);
        ctx.V1 = 0x10000;
        ctx.V0 = m.ReadU32(ctx.S0 + 0x34);
        ctx.A0 = m.ReadU16(ctx.S0 + 0x30);
        ctx.V0 = ctx.V0 | ctx.V1;
        ctx.V1 = 0x8000000;
        ctx.V0 = ctx.V0 ^ ctx.V1;
        if (ctx.A0 != 0)
        {
            m.WriteU32(ctx.S0 + 0x34, ctx.V0);
        }
        else
        {
            m.WriteU32(ctx.S0 + 0x34, ctx.V0);
            ctx.V0 = 0x60;
            m.WriteU16(ctx.S0 + 0x30, (ushort)(ctx.V0));
        }
        // Uses the same allocator as the first setup but with A1 = 3; on -1 the step is cleared so
        // that setup runs again on the next update.
        ctx.A0 = 0x4;
        ctx.V0 = 0x80040000;
        ctx.V0 = m.ReadU32(ctx.V0 - 0x3848);
        ctx.A1 = 0x3;
        ctx.RA = 0x801AE3D8;
        Dispatcher.Call(ctx, memory, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.A0 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = 0xFFFFFFFF;
        if (ctx.A0 != ctx.V0)
        {
            ctx.V0 = ctx.A0 << 1;
        }
        else
        {
            ctx.V0 = ctx.A0 << 1;
            m.WriteU16(ctx.S0 + 0x2C, 0);
            goto epilogueShort;
        }
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A1 = ctx.V0 + ctx.V1;
        // Marks every record in the newly allocated chain idle with 8 at +0x32.
        ctx.V0 = m.ReadU32(ctx.S0 + 0x34);
        ctx.V1 = 0x800000;
        m.WriteU32(ctx.S0 + 0x64, ctx.A0);
        ctx.V0 = ctx.V0 | ctx.V1;
        if (ctx.A1 == 0)
        {
            m.WriteU32(ctx.S0 + 0x34, ctx.V0);
        }
        else
        {
            m.WriteU32(ctx.S0 + 0x34, ctx.V0);
            ctx.V0 = 0x8;
            do
            {
                Interrupts.Poll(ctx, memory);
                m.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0));
                ctx.A1 = m.ReadU32(ctx.A1);
            } while (ctx.A1 != 0);
        }
        // +0x7C holds a data pointer. Its first two bytes become +0x80 and +0x82, used below as
        // horizontal and vertical box sizes, and the pointer is moved past them to the text.
        ctx.A0 = m.ReadU32(ctx.S0 + 0x7C);
        ctx.V0 = m.ReadU8(ctx.A0);
        m.WriteU16(ctx.S0 + 0x80, (ushort)(ctx.V0));
        ctx.V0 = m.ReadU32(ctx.S0 + 0x7C);
        ctx.V1 = m.ReadU8(ctx.A0 + 0x1);
        ctx.V0 = ctx.V0 + 0x2;
        m.WriteU32(ctx.S0 + 0x7C, ctx.V0);
        m.WriteU16(ctx.S0 + 0x82, (ushort)(ctx.V1));
        goto epilogueShort;
    case_801AE46C:
        ctx.A0 = ctx.SP + 0x20;
        ctx.A1 = 0;
        ctx.A2 = 0;
        ctx.V0 = 0x180;
        m.WriteU16(ctx.SP + 0x22, (ushort)(ctx.V0));
        ctx.V0 = 0x40;
        m.WriteU16(ctx.SP + 0x20, 0);
        m.WriteU16(ctx.SP + 0x24, (ushort)(ctx.V0));
        ctx.V0 = m.ReadU16(ctx.S0 + 0x82);
        ctx.A3 = 0;
        m.WriteU16(ctx.SP + 0x26, (ushort)(ctx.V0));
        ctx.RA = 0x801AE49C;
        DialogueGlyphs.Clear(ctx, m);
        ctx.V1 = m.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A1 = ctx.V0 + ctx.V1;
        if (ctx.A1 == 0)
        {
            ctx.A2 = 0;
        }
        else
        {
            ctx.A2 = 0;
            ctx.A0 = 0x80;
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                if (ctx.A2 != 0)
                {
                    ctx.V0 = 0x3;
                }
                else
                {
                    ctx.V0 = 0x3;
                    ctx.V0 = 0x6;
                    m.WriteU8(ctx.A1 + 0x7, (byte)(ctx.V0));
                    ctx.V0 = 0x10;
                    m.WriteU16(ctx.A1 + 0x1A, (ushort)(ctx.V0));
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x80);
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x2);
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    m.WriteU16(ctx.A1 + 0x8, (ushort)(ctx.V1));
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x6);
                    m.WriteU8(ctx.A1 + 0xC, 0);
                    m.WriteU8(ctx.A1 + 0xD, (byte)(ctx.A0));
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    m.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V1));
                    ctx.V0 = m.ReadU8(ctx.S0 + 0x80);
                    m.WriteU8(ctx.A1 + 0x18, (byte)(ctx.V0));
                    ctx.V1 = m.ReadU8(ctx.S0 + 0x82);
                    ctx.V0 = 0x1A1;
                    m.WriteU16(ctx.A1 + 0xE, (ushort)(ctx.V0));
                    ctx.V0 = 0x1FD;
                    m.WriteU16(ctx.A1 + 0x26, (ushort)(ctx.V0));
                    ctx.V0 = 0x8;
                    m.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0));
                    m.WriteU8(ctx.A1 + 0x19, (byte)(ctx.V1));
                    goto nextQuad;
                }
                m.WriteU8(ctx.A1 + 0x7, (byte)(ctx.V0));
                ctx.V1 = m.ReadU16(ctx.S0 + 0x80);
                ctx.V0 = m.ReadU16(ctx.S0 + 0x2);
                ctx.V1 = ctx.V1 >> 1;
                ctx.V0 = ctx.V0 - ctx.V1;
                ctx.V0 = ctx.V0 - 4;
                m.WriteU16(ctx.A1 + 0x20, (ushort)(ctx.V0));
                m.WriteU16(ctx.A1 + 0x8, (ushort)(ctx.V0));
                ctx.V1 = m.ReadU16(ctx.S0 + 0x80);
                ctx.V0 = m.ReadU16(ctx.S0 + 0x2);
                m.WriteU8(ctx.A1 + 0x28, 0);
                m.WriteU8(ctx.A1 + 0x1C, 0);
                m.WriteU8(ctx.A1 + 0x10, 0);
                m.WriteU8(ctx.A1 + 0x4, 0);
                m.WriteU8(ctx.A1 + 0x29, 0);
                m.WriteU8(ctx.A1 + 0x1D, 0);
                m.WriteU8(ctx.A1 + 0x11, 0);
                m.WriteU8(ctx.A1 + 0x5, 0);
                m.WriteU8(ctx.A1 + 0x2A, 0);
                m.WriteU8(ctx.A1 + 0x1E, 0);
                m.WriteU8(ctx.A1 + 0x12, 0);
                m.WriteU8(ctx.A1 + 0x6, 0);
                ctx.V1 = ctx.V1 >> 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 + 4;
                m.WriteU16(ctx.A1 + 0x2C, (ushort)(ctx.V0));
                m.WriteU16(ctx.A1 + 0x14, (ushort)(ctx.V0));
                ctx.V0 = 0x1;
                // Record 1 is placed at cy − h/2 − 4 and lights group +0x6/+0x12/+0x1E/+0x2A;
                // every other record is placed at cy + h/2 + 4 and lights group
                // +0x5/+0x11/+0x1D/+0x29.
                if (ctx.A2 == ctx.V0)
                {
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x82);
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x6);
                    m.WriteU8(ctx.A1 + 0x2A, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x1E, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x12, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x6, (byte)(ctx.A0));
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 - 4;
                }
                else
                {
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x82);
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x6);
                    m.WriteU8(ctx.A1 + 0x29, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x1D, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x11, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x5, (byte)(ctx.A0));
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 + 4;
                }
                m.WriteU16(ctx.A1 + 0x2E, (ushort)(ctx.V0));
                m.WriteU16(ctx.A1 + 0x22, (ushort)(ctx.V0));
                m.WriteU16(ctx.A1 + 0x16, (ushort)(ctx.V0));
                m.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V0));
                ctx.V0 = 0x1FC;
                m.WriteU16(ctx.A1 + 0x26, (ushort)(ctx.V0));
                ctx.V0 = 0x11;
                m.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0));
            nextQuad:
                ctx.A1 = m.ReadU32(ctx.A1);
                if (ctx.A1 == 0)
                {
                    break;
                }
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.A2 = ctx.A2 + 1;
        }
        ctx.V0 = m.ReadU16(ctx.S0 + 0x2C);
        ctx.V0 = ctx.V0 + 1;
        goto storeState;
    case_801AE648:
        ctx.V0 = m.ReadU16(ctx.S0 + 0x80);
        ctx.V1 = m.ReadU16(ctx.S0 + 0x82);
        ctx.V0 = ctx.V0 >> 1;
        ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.V1);
        ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.V1) >> 32);
        ctx.S2 = 0x80080000;
        ctx.S2 = ctx.S2 - 0x101C;
        ctx.S1 = ctx.S2;
        ctx.A0 = m.ReadU32(ctx.S0 + 0x7C);
        ctx.A2 = 0;
        ctx.V0 = ctx.LO;
        if ((int)ctx.V0 <= 0)
        {
            m.WriteU16(ctx.SP + 0x28, 0);
        }
        else
        {
            m.WriteU16(ctx.SP + 0x28, 0);
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                m.WriteU8(ctx.S1, 0);
                ctx.V0 = m.ReadU16(ctx.S0 + 0x80);
                ctx.V1 = m.ReadU16(ctx.S0 + 0x82);
                ctx.V0 = ctx.V0 >> 1;
                ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.V1);
                ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.V1) >> 32);
                ctx.A2 = ctx.A2 + 1;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)((int)ctx.A2 < (int)ctx.V0 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    break;
                }
                ctx.S1 = ctx.S1 + 0x1;
            }
            ctx.S1 = ctx.S1 + 0x1;
            ctx.S1 = ctx.S2;
        }
        // Text loop. Byte 0 ends it. Byte 1 resets the cursor and moves output to S2 + w*8, which
        // for even w is 16 rows of w/2 bytes below the buffer start. Any other byte is blitted
        // with the row stride w/2 in A3.
        ctx.S3 = 0x1;
        while (true)
        {
            Interrupts.Poll(ctx, memory);
            ctx.V0 = m.ReadU8(ctx.A0);
            if (ctx.V0 == 0)
            {
                ctx.A1 = 0;
                break;
            }
            ctx.A1 = 0;
            if (ctx.V0 != ctx.S3)
            {
                ctx.A1 = ctx.SP + 0x28;
            }
            else
            {
                ctx.A1 = ctx.SP + 0x28;
                ctx.V0 = m.ReadU16(ctx.S0 + 0x80);
                ctx.A0 = ctx.A0 + 0x1;
                m.WriteU16(ctx.SP + 0x28, 0);
                ctx.V0 = ctx.V0 << 3;
                ctx.S1 = ctx.S2 + ctx.V0;
                continue;
            }
            ctx.A3 = m.ReadU16(ctx.S0 + 0x80);
            ctx.A2 = ctx.S1;
            ctx.A3 = ctx.A3 >> 1;
            ctx.RA = 0x801AE6E8;
            SoTN_bo2.BO2_BlitChar(ctx, memory);
            ctx.A0 = ctx.V0;
        }
        // Uploads the buffer with 0x180, width and height as stack arguments, then advances the
        // step and clears +0x86 through finishStep.
        ctx.A0 = ctx.S2;
        ctx.V0 = 0x180;
        m.WriteU32(ctx.SP + 0x10, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S0 + 0x80);
        ctx.A2 = 0;
        m.WriteU32(ctx.SP + 0x14, ctx.V0);
        ctx.V0 = m.ReadU16(ctx.S0 + 0x82);
        ctx.A3 = 0;
        m.WriteU32(ctx.SP + 0x18, ctx.V0);
        ctx.RA = 0x801AE718;
        SoTN_main.LoadTPage(ctx, memory);
        goto finishStep;
    case_801AE720:
        ctx.V0 = m.ReadU16(ctx.S0 + 0x86);
        ctx.V1 = m.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S0 + 0x86, (ushort)(ctx.V0));
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At += ctx.V0;
        ctx.A1 = m.ReadU32(ctx.At + 0x6FEC);
        if (ctx.A1 == 0)
        {
            ctx.A2 = 0;
        }
        else
        {
            ctx.A2 = 0;
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                if (ctx.A2 == 0)
                {
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x86);
                    ctx.V0 = ctx.V0 + 8;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.V1);
                    ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.V1) >> 32);
                    ctx.V0 = ctx.LO;
                    // Adding 7 before the arithmetic shift makes the division by 8 round toward
                    // zero when the product is negative.
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = ctx.V0 + 0x7;
                    }
                    ctx.V0 = (uint)((int)ctx.V0 >> 3);
                    ctx.V1 = m.ReadU16(ctx.A1 + 0xA);
                    ctx.A0 = m.ReadU8(ctx.A1 + 0x12);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.A0 = ctx.A0 - 16;
                    m.WriteU16(ctx.A1 + 0x2E, (ushort)(ctx.V1));
                    m.WriteU16(ctx.A1 + 0x22, (ushort)(ctx.V1));
                    m.WriteU8(ctx.A1 + 0x12, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x6, (byte)(ctx.A0));
                }
                else
                {
                    ctx.V0 = m.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = m.ReadU16(ctx.S0 + 0x86);
                    ctx.V0 = ctx.V0 + 8;
                    ctx.LO = (uint)((long)(int)ctx.V0 * (long)(int)ctx.V1);
                    ctx.HI = (uint)(((long)(int)ctx.V0 * (long)(int)ctx.V1) >> 32);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = ctx.V0 + 0x7;
                    }
                    ctx.V0 = (uint)((int)ctx.V0 >> 3);
                    ctx.V1 = m.ReadU16(ctx.A1 + 0x22);
                    ctx.A0 = m.ReadU8(ctx.A1 + 0x29);
                    ctx.V1 = ctx.V1 - ctx.V0;
                    ctx.A0 = ctx.A0 - 16;
                    m.WriteU16(ctx.A1 + 0x16, (ushort)(ctx.V1));
                    m.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V1));
                    m.WriteU8(ctx.A1 + 0x29, (byte)(ctx.A0));
                    m.WriteU8(ctx.A1 + 0x1D, (byte)(ctx.A0));
                }
                ctx.A1 = m.ReadU32(ctx.A1);
                if (ctx.A1 == 0)
                {
                    break;
                }
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.A2 = ctx.A2 + 1;
        }
        // The method returns until +0x86 reaches 8; at 8, finishStep clears the counter and
        // advances the step.
        ctx.V1 = m.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = 8;
        if (ctx.V1 != ctx.V0)
        {
            goto epilogueShort;
        }
    finishStep:
        ctx.V0 = m.ReadU16(ctx.S0 + 0x2C);
        m.WriteU16(ctx.S0 + 0x86, 0);
        ctx.V0 = ctx.V0 + 1;
    storeState:
        m.WriteU16(ctx.S0 + 0x2C, (ushort)(ctx.V0));
        goto epilogueShort;
    case_801AE824:
        ctx.V1 = m.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At += ctx.V0;
        m.WriteU16(ctx.At + 0x701E, 0);
        ctx.V0 = m.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = ctx.V0 + 1;
        m.WriteU16(ctx.S0 + 0x86, (ushort)(ctx.V0));
        ctx.V1 = m.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = m.ReadU16(ctx.S0 + 0x30);
        ctx.V0 = (uint)(ctx.V0 < ctx.V1 ? 1 : 0);
        if (ctx.V0 != 0)
        {
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801AE87C;
            Dispatcher.Call(ctx, memory, 0x801AAA88);
        }
    epilogueShort:
        ctx.RA = m.ReadU32(ctx.SP + 0x48);
        ctx.S3 = m.ReadU32(ctx.SP + 0x44);
        ctx.S2 = m.ReadU32(ctx.SP + 0x40);
        ctx.S1 = m.ReadU32(ctx.SP + 0x3C);
        ctx.S0 = m.ReadU32(ctx.SP + 0x38);
        ctx.SP = ctx.SP + 0x50;
    }
}
