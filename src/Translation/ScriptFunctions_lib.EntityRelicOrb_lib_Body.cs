using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled.Translation;

/// <summary>
/// Class that holds all utility functions for lib
/// </summary>
public static partial class ScriptFunctions_lib
{
#if false // Left out of the build (see README): needs func_801C923C, which nothing defines
    private static void EntityRelicOrb_lib_Body(CpuContext c, IMemory m)
    {
        var ram = new ScriptMemory(m, "lib", 0x801D51D8, assumeMirroredRdram: true);
        // Saves S0 to S5 and RA in a 0x50-byte frame, restored at block_23. S1 holds the entity
        // pointer from A0 for the orb path.
        c.SP -= 0x50; ram.WriteU32(c.SP + 0x34, c.S1); c.S1 = c.A0; ram.WriteU32(c.SP + 0x48, c.RA); ram.WriteU32(c.SP + 0x44, c.S5); ram.WriteU32(c.SP + 0x40, c.S4); ram.WriteU32(c.SP + 0x3C, c.S3); ram.WriteU32(c.SP + 0x38, c.S2); ram.WriteU32(c.SP + 0x30, c.S0);
        c.V0 = ram.ReadU16(c.S1 + 0x30);
        c.V1 = ram.ReadU16(c.S1 + 0x2C);
        // When the step is 1 to 4 and the byte at +0x48 is nonzero, the step is forced to 5 before
        // dispatch. Step 0 and steps 5 and up are not changed. S4 gets params & 0x7FFF on both
        // paths, so bit 15 of +0x30 never reaches the table index.
        if (c.V1 == 0)
        {
            c.S4 = unchecked(c.V0 & 0x7FFF);
        }
        else
        {
            c.S4 = unchecked(c.V0 & 0x7FFF);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                goto block_0;
            }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            c.V0 = ram.ReadU8(c.S1 + 0x48);
            if (c.V0 == 0)
            {
                c.V0 = unchecked(5u);
            }
            else
            {
                c.V0 = unchecked(5u);
                ram.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                c.V1 = ram.ReadU16(c.S1 + 0x2C);
            }
        }
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        block_0:
        if (c.V0 == 0)
        {
            // Only steps 0 to 9 use the jump table; 10 and above go straight to the shared
            // per-call tail at block_19. The table word is at 0x801B0000 - 0x258C + step*4 =
            // 0x801ADA74 + step*4, so step 3 reads 0x801ADA80.
            c.V0 = unchecked(c.V1 << 2);
            goto block_19;
        }
        c.V0 = unchecked(c.V1 << 2);
        c.At = 0x801B0000u; // LUI
        c.At = unchecked(c.At + c.V0);
        c.V0 = ram.ReadU32(c.At - 0x258C);
        uint jtbl_target = c.V0;
        // The table holds code addresses, and each known one maps to a label here. Any other value
        // is dispatched as a call to that address.
        switch (jtbl_target)
        {
            case 0x801C7720: goto block_1;
            case 0x801C78F0: goto block_5;
            case 0x801C7950: goto block_6;
            case 0x801C7B10: goto block_10;
            case 0x801C7BD8: goto block_11;
            case 0x801C7C88: goto block_12;
            case 0x801C7E00: goto block_16;
            case 0x801C7F60: goto block_19;
            case 0x801C82DC: goto block_24;
            case 0x801C83C0: goto block_25;
            case 0x801C859C: goto block_27;
            case 0x801C8674: goto block_28;
            case 0x801C8778: goto block_31;
            case 0x801C8F78: goto block_33;
            case 0x801C8FA8: goto block_34;
            case 0x801C8FCC: goto block_35;
            case 0x801C910C: goto block_36;
        }
        // switch fell through — unknown value
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        block_1:
        c.V0 = c.S4 & 0xFFFF;
        // There is one flag byte per index at 0x80097964 + S4. Bit 0 set sends the entity straight
        // to destruction before any slot or primitive is taken.
        c.At = 0x80090000u; // LUI
        c.At = unchecked(c.At + c.V0);
        c.V0 = ram.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0)
        {
            goto block_17;
        }
        c.A0 = unchecked(0x80180000u);
        c.A0 = unchecked(c.A0 + 0x80C);
        c.S0 = 0u;
        c.RA = 0x801C7750;
        SoTN_lib.InitializeEntity_lib(c, m);
        c.S5 = 0x801D0000u; // LUI
        c.S5 = unchecked(c.S5 + 0x528C);
        c.V0 = unchecked(c.S0 << 16);
        // Scans the u16 table at 0x801D528C for the first zero entry among indices 0 to 30.
        // (S0<<16)>>15 sign-extends S0 and doubles it into a byte offset, so index 5 reads
        // 0x801D5296.
        while (true)
        {
            // Poll runs once per iteration, as in every loop of this routine; keep it when
            // reshaping any loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = unchecked(c.V0 + c.S5);
            c.V0 = ram.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = unchecked(c.S0 + 1u);
                goto block_2;
            }
            c.V0 = unchecked(c.S0 + 1u);
            c.S0 = c.V0;
            c.V0 = unchecked(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = unchecked(c.S0 << 16);
        }
        c.V0 = unchecked(c.S0 << 16);
        block_2:
        c.V0 = unchecked(c.S0 << 16);
        c.S3 = (uint)((int)c.V0 >> 16);
        // Index 31 means every entry was nonzero. With no free slot, the step is reset to 0 and
        // the routine returns, so a later call starts the search over.
        c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A0 = unchecked(4u);
        }
        else
        {
            // The function pointer at 0x8003C7B8 is called with A0 = 4 and A1 = 7. Its result,
            // sign-extended from 16 bits, is the primitive index stored at +0x64.
            c.A0 = unchecked(4u);
            c.V0 = 0x80040000u; // LUI
            c.V0 = ram.ReadU32(c.V0 - 0x3848);
            c.A1 = unchecked(7u);
            c.RA = 0x801C77B4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = unchecked(c.V0 << 16);
            c.S2 = (uint)((int)c.V0 >> 16);
            // -1 means no primitives were given. The step returns to 0 as for a full slot table.
            // The slot table entry is only written after this check, so nothing has to be undone.
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 != c.V0)
            {
                c.V1 = unchecked(0x800000u);
                goto block_3;
            }
            c.V1 = unchecked(0x800000u);
        }
        ram.WriteU16(c.S1 + 0x2C, (ushort)(0));
        goto block_23;
        block_3:
        c.V0 = ram.ReadU32(c.S1 + 0x34);
        ram.WriteU32(c.S1 + 0x64, c.S2);
        ram.WriteU16(c.S1 + 0x8C, (ushort)(c.S0));
        c.V0 = unchecked(c.V0 | c.V1);
        ram.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = unchecked(c.S3 << 1);
        c.V0 = unchecked(c.V0 + c.S5);
        c.V1 = 0x10u;
        // Writing 0x10 into the chosen entry reserves the slot. The bobbing block rewrites 0x10
        // each call using the index saved at +0x8C.
        ram.WriteU16(c.V0, (ushort)(c.V1));
        // This index's 16-byte entry in the table pointed to by 0x8003C850 supplies the u16
        // arguments at +8 and +10. The slot goes in A2 for the call through 0x8003C82C.
        c.V1 = 0x80040000u; // LUI
        c.V1 = ram.ReadU32(c.V1 - 0x37B0);
        c.V0 = unchecked(c.S4 << 4);
        c.V0 = unchecked(c.V0 + c.V1);
        c.A0 = ram.ReadU16(c.V0 + 8);
        c.A1 = ram.ReadU16(c.V0 + 10);
        c.V0 = 0x80040000u; // LUI
        c.V0 = ram.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S3;
        c.RA = 0x801C7820;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // A primitive index i becomes an address as ((i*3)*4 + i)*4 = 52*i = i*0x34 past
        // 0x80086FEC, so index 2 gives 0x80087054. Every block that reaches a primitive repeats
        // this arithmetic, so the 0x34 stride must stay the same in all of them.
        c.V0 = unchecked(c.S2 << 1);
        c.V0 = unchecked(c.V0 + c.S2);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.S2);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80080000u; // LUI
        c.V1 = unchecked(c.V1 + 0x6FEC);
        c.A2 = unchecked(c.V0 + c.V1);
        if (c.A2 == 0)
        {
            c.A3 = unchecked(0u);
        }
        else
        {
            c.A3 = unchecked(0u);
            c.T3 = unchecked(8u);
            c.T2 = unchecked(26u);
            // Each slot s selects its own cell. (s&7)<<4 steps 16 across and (s&24)<<1 steps 16
            // down, giving 8 columns by 4 rows. Slot 10 yields the bytes 0x21/0x2F and 0x91/0x9F,
            // and +0xE gets 464+10.
            c.T1 = unchecked(c.S0 + 464u);
            c.V1 = c.S0;
            c.V0 = unchecked(c.V1 & 7);
            c.V0 = unchecked(c.V0 << 4);
            c.T0 = unchecked(c.V0 | 1);
            c.A1 = unchecked(c.V0 | 15);
            c.V1 = unchecked(c.V1 & 24);
            c.V1 = unchecked(c.V1 << 1);
            c.A0 = unchecked(c.V1 | 129);
            c.V1 = unchecked(c.V1 | 143);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only the first primitive in the chain gets the slot-derived bytes and 6 at
                // +0x32. Every later one gets 8, the value the sparkle code treats as free.
                if (c.A3 == 0)
                {
                    c.V0 = unchecked(6u);
                }
                else
                {
                    c.V0 = unchecked(6u);
                    ram.WriteU16(c.A2 + 0x32, (ushort)(c.T3));
                    goto block_4;
                }
                ram.WriteU16(c.A2 + 0x1A, (ushort)(c.T2));
                ram.WriteU16(c.A2 + 0xE, (ushort)(c.T1));
                ram.WriteU8(c.A2 + 0x24, (byte)(c.T0));
                ram.WriteU8(c.A2 + 0xC, (byte)(c.T0));
                ram.WriteU8(c.A2 + 0x30, (byte)(c.A1));
                ram.WriteU8(c.A2 + 0x18, (byte)(c.A1));
                ram.WriteU8(c.A2 + 0x19, (byte)(c.A0));
                ram.WriteU8(c.A2 + 0xD, (byte)(c.A0));
                ram.WriteU8(c.A2 + 0x31, (byte)(c.V1));
                ram.WriteU8(c.A2 + 0x25, (byte)(c.V1));
                ram.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
                block_4:
                c.V0 = 0x7Eu;
                ram.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
                // Each primitive's first word links to the next. A zero link ends the walk, so
                // every primitive from the allocation is initialized.
                c.A2 = ram.ReadU32(c.A2);
                if (c.A2 == 0)
                {
                    break;
                }
                c.A3 = unchecked(c.A3 + 1u);
            }
            c.A3 = unchecked(c.A3 + 1u);
        }
        // Bob state: +0xC starts at 0x4000, +0x94 at -0x200, and +0x90 holds 0x40 calls per swing.
        c.V0 = 0xFFFF8000u;
        ram.WriteU16(c.S1 + 0x4, (ushort)(c.V0));
        c.V0 = 0x4000u;
        ram.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = 0x40u;
        ram.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
        c.V0 = 0xFFFFFE00u;
        ram.WriteU32(c.S1 + 0x94, c.V0);
        goto block_19;
        block_5:
        c.V0 = ram.ReadU32(c.S1 + 0xC);
        c.V1 = ram.ReadU16(c.S1 + 0x90);
        c.A0 = ram.ReadU32(c.S1 + 0x94);
        // +0xC gains +0x94 every call, and +0x94 is negated after each 64 calls. From 0x4000 it
        // falls by 64*0x200 = 0x8000 to -0x4000, then climbs back, so the swing stays symmetric.
        c.V1 = unchecked(c.V1 - 1u);
        c.V0 = unchecked(c.V0 + c.A0);
        ram.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 != 0)
        {
            ram.WriteU32(c.S1 + 0xC, c.V0);
        }
        else
        {
            ram.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = ram.ReadU32(c.S1 + 0x94);
            c.V1 = 0x40u;
            ram.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
            c.V0 = unchecked(0u - c.V0);
            ram.WriteU32(c.S1 + 0x94, c.V0);
        }
        c.RA = 0x801C7930;
        SoTN_lib.MoveEntity_lib(c, m);
        // The slot index at +0x8C is read signed and doubled to find the entry to refresh.
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 0x8C);
        c.V1 = 0x10u;
        c.V0 = unchecked(c.V0 << 1);
        c.At = 0x801D0000u; // LUI
        c.At = unchecked(c.At + c.V0);
        ram.WriteU16(c.At + 0x528C, (ushort)(c.V1));
        goto block_19;
        block_6:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000u; // LUI
        c.V0 = ram.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x2000u;
        c.RA = 0x801C796C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.S0 < 22) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = unchecked(c.SP + 32u);
        }
        else
        {
            c.A0 = unchecked(c.SP + 32u);
            c.V0 = (c.S0 < 20) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A1 = unchecked(0u);
                goto block_7;
            }
            c.A1 = unchecked(0u);
            c.At = 0x80090000u; // LUI
            c.At = unchecked(c.At + c.S0);
            c.V0 = ram.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 ^ 0x2;
            c.At = 0x80090000u; // LUI
            c.At = unchecked(c.At + c.S0);
            ram.WriteU8(c.At + 0x7964, (byte)(c.V0));
        }
        c.A1 = unchecked(0u);
        block_7:
        c.A2 = 0u;
        c.A3 = 0u;
        // Bit 0x10000 is set in +0x34. A0 points at the u16 values 0, 0x100, 0x40, 0x10 stored at
        // SP+0x20..0x26 for the glyph clear.
        c.V0 = ram.ReadU32(c.S1 + 0x34);
        c.V1 = 0x10000u;
        c.V0 = unchecked(c.V0 | c.V1);
        ram.WriteU32(c.S1 + 0x34, c.V0);
        c.V0 = 0x100u;
        ram.WriteU16(c.SP + 0x22, (ushort)(c.V0));
        c.V0 = 0x40u;
        ram.WriteU16(c.SP + 0x24, (ushort)(c.V0));
        c.V0 = 0x10u;
        ram.WriteU16(c.SP + 0x20, (ushort)(0));
        ram.WriteU16(c.SP + 0x26, (ushort)(c.V0));
        c.RA = 0x801C79E0;
        DialogueGlyphs.Clear(c, ram);
        c.A3 = 0u;
        c.T0 = 0x10u;
        c.A0 = 0x80u;
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A1 = 0xA7u;
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80080000u; // LUI
        c.V1 = unchecked(c.V1 + 0x6FEC);
        c.A2 = unchecked(c.V0 + c.V1);
        // Three primitives are set up from the chain head. The first (+7 = 6) gets fixed values;
        // its +0x8 is later set from +0x7E. The next two (+7 = 3) start with all four corners at
        // (0x80, 0xA7), so they have no size until the following steps spread them.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = unchecked(3u);
            }
            else
            {
                c.V0 = unchecked(3u);
                c.V0 = unchecked(6u);
                ram.WriteU8(c.A2 + 0x7, (byte)(c.V0));
                c.V0 = 0xA0u;
                ram.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
                c.V0 = 0xF0u;
                ram.WriteU8(c.A2 + 0x18, (byte)(c.V0));
                c.V0 = 0x1A1u;
                ram.WriteU16(c.A2 + 0xE, (ushort)(c.V0));
                c.V0 = 0x1FEu;
                ram.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
                c.V0 = 8u;
                ram.WriteU16(c.A2 + 0x1A, (ushort)(c.T0));
                ram.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
                ram.WriteU8(c.A2 + 0xC, (byte)(0));
                ram.WriteU8(c.A2 + 0xD, (byte)(0));
                ram.WriteU8(c.A2 + 0x19, (byte)(c.T0));
                goto block_9;
            }
            ram.WriteU8(c.A2 + 0x7, (byte)(c.V0));
            c.V0 = 1u;
            ram.WriteU16(c.A2 + 0x2C, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0x2E, (ushort)(c.A1));
            ram.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
            ram.WriteU16(c.A2 + 0x16, (ushort)(c.A1));
            ram.WriteU16(c.A2 + 0xA, (ushort)(c.A1));
            ram.WriteU8(c.A2 + 0x28, (byte)(0));
            ram.WriteU8(c.A2 + 0x1C, (byte)(0));
            ram.WriteU8(c.A2 + 0x10, (byte)(0));
            ram.WriteU8(c.A2 + 0x4, (byte)(0));
            ram.WriteU8(c.A2 + 0x29, (byte)(0));
            ram.WriteU8(c.A2 + 0x1D, (byte)(0));
            ram.WriteU8(c.A2 + 0x11, (byte)(0));
            ram.WriteU8(c.A2 + 0x5, (byte)(0));
            ram.WriteU8(c.A2 + 0x2A, (byte)(0));
            ram.WriteU8(c.A2 + 0x1E, (byte)(0));
            ram.WriteU8(c.A2 + 0x12, (byte)(0));
            // The second primitive gets 0x80 in +0x6/+0x12/+0x1E/+0x2A, the third in
            // +0x5/+0x11/+0x1D/+0x29. All other colour bytes stay zero.
            if (c.A3 != c.V0)
            {
                ram.WriteU8(c.A2 + 0x6, (byte)(0));
            }
            else
            {
                ram.WriteU8(c.A2 + 0x6, (byte)(0));
                ram.WriteU8(c.A2 + 0x2A, (byte)(c.A0));
                ram.WriteU8(c.A2 + 0x1E, (byte)(c.A0));
                ram.WriteU8(c.A2 + 0x12, (byte)(c.A0));
                ram.WriteU8(c.A2 + 0x6, (byte)(c.A0));
                goto block_8;
            }
            ram.WriteU8(c.A2 + 0x29, (byte)(c.A0));
            ram.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
            ram.WriteU8(c.A2 + 0x11, (byte)(c.A0));
            ram.WriteU8(c.A2 + 0x5, (byte)(c.A0));
            block_8:
            c.V0 = 0x1FDu;
            ram.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
            c.V0 = 0x11u;
            block_9:
            ram.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
            c.A2 = ram.ReadU32(c.A2);
            c.A3 = unchecked(c.A3 + 1u);
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        }
        while (c.V0 != 0);
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        c.V0 = unchecked(c.V0 + 1u);
        goto block_15;
        block_10:
        c.S0 = 0u;
        c.S3 = 0x80080000u; // LUI
        c.S3 = unchecked(c.S3 - 0x101C);
        c.V0 = c.S3;
        c.A0 = 0x80180000u; // LUI
        c.A0 = ram.ReadU32(c.A0 + 0x26B0);
        c.A3 = 0xBFFu;
        ram.WriteU16(c.SP + 0x28, (ushort)(0));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ram.WriteU8(c.V0, (byte)(0));
            c.A3 = unchecked(c.A3 - 1u);
            if ((int)c.A3 < 0)
            {
                break;
            }
            c.V0 = unchecked(c.V0 + 1u);
        }
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.SP + 0x28, (ushort)(0));
        c.S2 = unchecked(c.S4 << 4);
        // Two strings are drawn back to back. The first is the one whose address is at 0x801826B0.
        // At its zero byte, drawing switches to the word at offset 0 of this index's entry in the
        // 0x8003C850 table. S0 records the switch, so the second zero ends the loop. BlitChar
        // returns the next source pointer in V0.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.A0);
            if (c.V0 != 0)
            {
                c.A1 = unchecked(c.SP + 40u);
            }
            else
            {
                c.A1 = unchecked(c.SP + 40u);
                if (c.S0 != 0)
                {
                    c.S0 = unchecked(1u);
                    break;
                }
                c.S0 = unchecked(1u);
                c.V0 = 0x80040000u; // LUI
                c.V0 = ram.ReadU32(c.V0 - 0x37B0);
                c.V0 = unchecked(c.S2 + c.V0);
                c.A0 = ram.ReadU32(c.V0);
                continue;
            }
            c.A2 = c.S3;
            c.A3 = unchecked(192u);
            c.RA = 0x801C7B88;
            SoTN_lib.BlitChar_lib(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 0x100u;
        ram.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = 0x180u;
        ram.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = 0x10u;
        ram.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801C7BBC;
        SoTN_main.LoadTPage(c, m);
        // +0x7E keeps the u16 that BlitChar left at SP+0x28, which was zeroed before drawing.
        // +0x7C is reset to serve as the call counter for the steps that follow.
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        ram.WriteU16(c.S1 + 0x7C, (ushort)(0));
        c.V1 = ram.ReadU16(c.SP + 0x28);
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S1 + 0x7E, (ushort)(c.V1));
        ram.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
        goto block_19;
        block_11:
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A3 = 0u;
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.At = 0x80080000u; // LUI
        c.At = unchecked(c.At + c.V0);
        c.A2 = ram.ReadU32(c.At + 0x6FEC);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 == 0)
            {
                c.A0 = ram.ReadU16(c.A2 + 0x16);
                c.A1 = ram.ReadU16(c.A2 + 0x2E);
                c.V0 = ram.ReadU16(c.A2 + 0x20);
                c.V1 = ram.ReadU16(c.A2 + 0x2C);
                c.A0 = unchecked(c.A0 - 4u);
                c.A1 = unchecked(c.A1 + 2u);
                c.V0 = unchecked(c.V0 - 3u);
                c.V1 = unchecked(c.V1 + 3u);
                ram.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                ram.WriteU16(c.A2 + 0x2C, (ushort)(c.V1));
            }
            else
            {
                c.A0 = ram.ReadU16(c.A2 + 0x16);
                c.A1 = ram.ReadU16(c.A2 + 0x2E);
                c.V0 = ram.ReadU16(c.A2 + 0x8);
                c.V1 = ram.ReadU16(c.A2 + 0x14);
                c.A0 = unchecked(c.A0 - 2u);
                c.A1 = unchecked(c.A1 + 4u);
                c.V0 = unchecked(c.V0 - 3u);
                c.V1 = unchecked(c.V1 + 3u);
                ram.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
                ram.WriteU16(c.A2 + 0x14, (ushort)(c.V1));
            }
            ram.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0xA, (ushort)(c.A0));
            ram.WriteU16(c.A2 + 0x2E, (ushort)(c.A1));
            ram.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
            c.A2 = ram.ReadU32(c.A2);
            c.A3 = unchecked(c.A3 + 1u);
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        }
        while (c.V0 != 0);
        goto block_14;
        block_12:
        c.A3 = 0u;
        // 0x92492493 is the signed multiply-high constant for dividing by 7. A0 = ((t<<4) - t)<<3
        // = 120*t, where t is +0x7C and runs 0..7. HI + A0, shifted right by 2, minus the sign
        // bit, gives 120*t/7 truncated toward zero. For example, t = 7 gives 840/7 = 120.
        c.A2 = 0x92490000u; // LUI
        c.A1 = ram.ReadU16(c.S1 + 0x7C);
        c.A2 = c.A2 | 0x2493;
        c.V0 = unchecked(c.A1 + 1u);
        c.V1 = unchecked(c.V0 << 1);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 2);
        c.A0 = unchecked(c.A1 << 4);
        c.A0 = unchecked(c.A0 - c.A1);
        c.A0 = unchecked(c.A0 << 3);
        { long muls = (long)(int)c.A0 * (long)(int)c.A2; c.LO = (uint)muls; c.HI = (uint)(muls >> 32); }
        // T1/T0 = 0x80 ∓ 12*(t+1), so t = 0 gives 116/140 and t = 7 gives 32/224. The sliding
        // values A0+104 and 0x98-A0 reach the same 224 and 32 at t = 7.
        c.V0 = 0x80u;
        c.T1 = unchecked(c.V0 - c.V1);
        c.T0 = unchecked(c.V1 + 128u);
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.A1 = unchecked(c.A1 << 1);
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.At = 0x80080000u; // LUI
        c.At = unchecked(c.At + c.V0);
        c.A2 = ram.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = unchecked(c.V0 - c.A0);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = unchecked(c.A0 + 104u);
            }
            else
            {
                c.V0 = unchecked(c.A0 + 104u);
                ram.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                c.V0 = 0x98u;
                c.V0 = unchecked(c.V0 - c.A0);
                ram.WriteU16(c.A2 + 0x14, (ushort)(c.T1));
                ram.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
                ram.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
                // Each value from the u16 tables at 0x801826B4/C4/D4/E4, indexed by t*2, is offset
                // by 167.
                c.At = 0x80180000u; // LUI
                c.At = unchecked(c.At + c.A1);
                c.V0 = ram.ReadU16(c.At + 0x26C4);
                c.V0 = unchecked(c.V0 + 167u);
                ram.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                ram.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
                c.V0 = ram.ReadU8(c.A2 + 0x2A);
                c.At = 0x80180000u; // LUI
                c.At = unchecked(c.At + c.A1);
                c.V1 = ram.ReadU16(c.At + 0x26B4);
                // On the second and third primitives, one colour byte pair drops by 16 per call.
                // From 0x80 it reaches 0 exactly when +0x7C hits 8, so it never wraps.
                c.V0 = unchecked(c.V0 - 16u);
                c.V1 = unchecked(c.V1 + 167u);
                ram.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                ram.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                goto block_13;
            }
            ram.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
            c.V0 = 0x98u;
            c.V0 = unchecked(c.V0 - c.A0);
            ram.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
            ram.WriteU16(c.A2 + 0x2C, (ushort)(c.T1));
            ram.WriteU16(c.A2 + 0x20, (ushort)(c.T0));
            c.At = 0x80180000u; // LUI
            c.At = unchecked(c.At + c.A1);
            c.V0 = ram.ReadU16(c.At + 0x26D4);
            c.V0 = unchecked(c.V0 + 167u);
            ram.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
            ram.WriteU16(c.A2 + 0xA, (ushort)(c.V0));
            c.V0 = ram.ReadU8(c.A2 + 0x11);
            c.At = 0x80180000u; // LUI
            c.At = unchecked(c.At + c.A1);
            c.V1 = ram.ReadU16(c.At + 0x26E4);
            c.V0 = unchecked(c.V0 - 16u);
            c.V1 = unchecked(c.V1 + 167u);
            ram.WriteU8(c.A2 + 0x11, (byte)(c.V0));
            ram.WriteU8(c.A2 + 0x5, (byte)(c.V0));
            block_13:
            ram.WriteU16(c.A2 + 0x2E, (ushort)(c.V1));
            ram.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
            c.A2 = ram.ReadU32(c.A2);
            c.A3 = unchecked(c.A3 + 1u);
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        }
        while (c.V0 != 0);
        block_14:
        c.V0 = ram.ReadU16(c.S1 + 0x7C);
        c.V1 = 8u;
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1)
        {
            goto block_19;
        }
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        ram.WriteU16(c.S1 + 0x7C, (ushort)(0));
        c.V0 = unchecked(c.V0 + 1u);
        block_15:
        ram.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
        goto block_19;
        block_16:
        c.V1 = ram.ReadU32(c.S1 + 0x64);
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80080000u; // LUI
        c.V1 = unchecked(c.V1 + 0x6FEC);
        c.A2 = unchecked(c.V0 + c.V1);
        // The first primitive's +0x32 is cleared and its +0x8 set to 0x80 - +0x7E; with +0x7E =
        // 0x30 that is 0x50. +0x7C counts from 0, and the 97th call falls through to destruction.
        c.V1 = ram.ReadU16(c.S1 + 0x7E);
        c.V0 = 0x80u;
        ram.WriteU16(c.A2 + 0x32, (ushort)(0));
        c.V0 = unchecked(c.V0 - c.V1);
        ram.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S1 + 0x7C);
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S1 + 0x7C);
        c.V0 = (c.V0 < 97) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto block_19;
        }
        block_17:
        c.A0 = c.S1;
        c.RA = 0x801C7E68;
        SoTN_lib.DestroyEntity_lib(c, m);
        goto block_23;
        block_18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The low 3 bits of +0x82 index the u16 tables at 0x801826F4 and 0x80182704, giving an
        // offset from the entity's +0x2/+0x6. The quad spans ±6 around that point. The age +0x13
        // restarts at 0, and +0x32 = 0x37 marks the primitive taken.
        c.V0 = 0x1Au;
        ram.WriteU16(c.A2 + 0x1A, (ushort)(c.V0));
        c.V0 = 0x1B1u;
        ram.WriteU16(c.A2 + 0xE, (ushort)(c.V0));
        c.V0 = 0x10u;
        ram.WriteU8(c.A2 + 0x30, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x18, (byte)(c.V0));
        c.V0 = 0x50u;
        ram.WriteU8(c.A2 + 0x19, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0xD, (byte)(c.V0));
        c.V0 = 0x60u;
        ram.WriteU8(c.A2 + 0x24, (byte)(0));
        ram.WriteU8(c.A2 + 0xC, (byte)(0));
        ram.WriteU8(c.A2 + 0x31, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x25, (byte)(c.V0));
        c.V1 = ram.ReadU16(c.S1 + 0x82);
        c.S0 = ram.ReadU16(c.S1 + 0x2);
        c.V1 = c.V1 & 7;
        c.V1 = unchecked(c.V1 << 1);
        c.At = 0x80180000u; // LUI
        c.At = unchecked(c.At + c.V1);
        c.V0 = ram.ReadU16(c.At + 0x26F4);
        c.V0 = unchecked(c.S0 + c.V0);
        c.A0 = unchecked(c.V0 - 6u);
        c.V0 = unchecked(c.V0 + 6u);
        ram.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
        ram.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
        ram.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
        ram.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
        c.S0 = ram.ReadU16(c.S1 + 0x6);
        c.At = 0x80180000u; // LUI
        c.At = unchecked(c.At + c.V1);
        c.V1 = ram.ReadU16(c.At + 0x2704);
        c.V0 = 0x80u;
        ram.WriteU8(c.A2 + 0x28, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x1C, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x10, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x4, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x29, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x1D, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x11, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x5, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
        c.V1 = unchecked(c.S0 + c.V1);
        c.A0 = unchecked(c.V1 - 6u);
        c.V1 = unchecked(c.V1 + 6u);
        ram.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
        ram.WriteU16(c.A2 + 0xA, (ushort)(c.A0));
        ram.WriteU16(c.A2 + 0x2E, (ushort)(c.V1));
        ram.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
        ram.WriteU8(c.A2 + 0x12, (byte)(c.V0));
        ram.WriteU8(c.A2 + 0x6, (byte)(c.V0));
        c.V0 = 0x7Fu;
        ram.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
        c.V0 = 0x37u;
        ram.WriteU8(c.A2 + 0x13, (byte)(0));
        ram.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
        goto block_20;
        block_19:
        c.V0 = ram.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 == 0)
        {
            goto block_22;
        }
        c.A1 = 0x80040000u; // LUI
        c.A1 = ram.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801C7F84;
        SoTN_lib.BlinkItem_lib(c, m);
        c.V0 = ram.ReadU32(c.S1 + 0x64);
        c.A3 = 2u;
        c.V1 = unchecked(c.V0 << 1);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 2);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 2);
        c.V0 = 0x80080000u; // LUI
        c.V0 = unchecked(c.V0 + 0x6FEC);
        c.A2 = unchecked(c.V1 + c.V0);
        // Three link reads (A3 = 2, 1, 0) skip the first three primitives, so sparkles only ever
        // use the fourth primitive onward.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = ram.ReadU32(c.A2);
            c.A3 = unchecked(c.A3 - 1u);
        }
        while ((int)c.A3 >= 0);
        // +0x80 is a countdown. While it is nonzero it is only decremented. At zero the code looks
        // for a free primitive, then sets +0x80 to 4 and bumps +0x82 whether or not one was found.
        // So a sparkle is attempted once every 5 calls.
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        if (c.V0 != 0)
        {
            c.A3 = 0u;
            goto block_21;
        }
        c.A3 = 0u;
        c.V1 = 0x8u;
        // At most 4 primitives are examined, and +0x32 == 8 marks a free one. The update loop
        // below, by contrast, walks to the end of the chain.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.A2 + 0x32);
            if (c.V0 == c.V1)
            {
                c.A3 = unchecked(c.A3 + 1u);
                goto block_18;
            }
            c.A3 = unchecked(c.A3 + 1u);
            c.A2 = ram.ReadU32(c.A2);
            c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        }
        while (c.V0 != 0);
        block_20:
        c.V0 = ram.ReadU16(c.S1 + 0x82);
        c.V1 = 4u;
        ram.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
        goto block_22;
        block_21:
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V0 = unchecked(c.V0 - 1u);
        ram.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
        block_22:
        c.V0 = ram.ReadU32(c.S1 + 0x64);
        c.A3 = 2u;
        c.V1 = unchecked(c.V0 << 1);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 2);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = unchecked(c.V1 << 2);
        c.V0 = 0x80080000u; // LUI
        c.V0 = unchecked(c.V0 + 0x6FEC);
        c.A2 = unchecked(c.V1 + c.V0);
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = ram.ReadU32(c.A2);
            c.A3 = unchecked(c.A3 - 1u);
        }
        while ((int)c.A3 >= 0);
        // Live sparkles are the ones with +0x32 != 8. Each call reshapes one by whether age & 3 is
        // zero, takes 6 from each colour byte and increments the age at +0x13. It is freed (+0x32
        // = 8) on the call that makes the age 17. Colours start at 0x80, so the last value is 128
        // - 17*6 = 26 and the bytes never wrap below zero.
        if (c.A2 == 0)
        {
            c.A3 = 8u;
        }
        else
        {
            c.A3 = 8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.A2 + 0x32);
                if (c.V0 != c.A3)
                {
                    c.V0 = ram.ReadU8(c.A2 + 0x13);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V1 = ram.ReadU16(c.A2 + 0x16);
                        c.A0 = ram.ReadU16(c.A2 + 0x2E);
                        c.V0 = unchecked(c.V1 - 1u);
                        ram.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                        c.V0 = unchecked(c.A0 - 1u);
                        ram.WriteU16(c.A2 + 0xA, (ushort)(c.V1));
                        ram.WriteU16(c.A2 + 0x2E, (ushort)(c.V0));
                        ram.WriteU16(c.A2 + 0x22, (ushort)(c.A0));
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.A2 + 0x2E);
                        c.V1 = ram.ReadU16(c.A2 + 0x20);
                        c.A0 = ram.ReadU16(c.A2 + 0x2C);
                        c.V0 = unchecked(c.V0 - 2u);
                        ram.WriteU16(c.A2 + 0x2E, (ushort)(c.V0));
                        ram.WriteU16(c.A2 + 0x22, (ushort)(c.V0));
                        c.V0 = unchecked(c.V1 + 1u);
                        ram.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
                        c.V0 = unchecked(c.A0 - 1u);
                        ram.WriteU16(c.A2 + 0x8, (ushort)(c.V1));
                        ram.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
                        ram.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
                    }
                    c.V1 = ram.ReadU8(c.A2 + 0x28);
                    c.A0 = ram.ReadU8(c.A2 + 0x29);
                    c.V0 = ram.ReadU8(c.A2 + 0x13);
                    c.V1 = unchecked(c.V1 - 6u);
                    c.V0 = unchecked(c.V0 + 1u);
                    ram.WriteU8(c.A2 + 0x13, (byte)(c.V0));
                    c.V0 = ram.ReadU8(c.A2 + 0x2A);
                    c.A1 = ram.ReadU8(c.A2 + 0x13);
                    c.A0 = unchecked(c.A0 - 6u);
                    ram.WriteU8(c.A2 + 0x28, (byte)(c.V1));
                    ram.WriteU8(c.A2 + 0x1C, (byte)(c.V1));
                    ram.WriteU8(c.A2 + 0x10, (byte)(c.V1));
                    ram.WriteU8(c.A2 + 0x4, (byte)(c.V1));
                    ram.WriteU8(c.A2 + 0x29, (byte)(c.A0));
                    ram.WriteU8(c.A2 + 0x1D, (byte)(c.A0));
                    ram.WriteU8(c.A2 + 0x11, (byte)(c.A0));
                    ram.WriteU8(c.A2 + 0x5, (byte)(c.A0));
                    c.V0 = unchecked(c.V0 - 6u);
                    c.A1 = (c.A1 < 17) ? 1u : 0u;
                    ram.WriteU8(c.A2 + 0x2A, (byte)(c.V0));
                    ram.WriteU8(c.A2 + 0x1E, (byte)(c.V0));
                    ram.WriteU8(c.A2 + 0x12, (byte)(c.V0));
                    if (c.A1 != 0)
                    {
                        ram.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                    }
                    else
                    {
                        ram.WriteU8(c.A2 + 0x6, (byte)(c.V0));
                        ram.WriteU16(c.A2 + 0x32, (ushort)(c.A3));
                    }
                }
                c.A2 = ram.ReadU32(c.A2);
            }
            while (c.A2 != 0);
        }
        block_23:
        c.RA = ram.ReadU32(c.SP + 0x48);
        c.S5 = ram.ReadU32(c.SP + 0x44);
        c.S4 = ram.ReadU32(c.SP + 0x40);
        c.S3 = ram.ReadU32(c.SP + 0x3C);
        c.S2 = ram.ReadU32(c.SP + 0x38);
        c.S1 = ram.ReadU32(c.SP + 0x34);
        c.S0 = ram.ReadU32(c.SP + 0x30);
        c.SP = unchecked(c.SP + 80u);
        return;
        block_24:
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x80C);
        c.RA = 0x801C82EC;
        SoTN_lib.InitializeEntity_lib(c, m);
        c.V1 = 0x10000u;
        // In this path the entity is addressed through S0. Bit 0x10000 is set and 0x8000000
        // toggled in +0x34. A zero duration at +0x30 defaults to 0x60.
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        c.A0 = ram.ReadU16(c.S0 + 0x30);
        c.V0 = unchecked(c.V0 | c.V1);
        c.V1 = 0x8000000u;
        c.V0 = unchecked(c.V0 ^ c.V1);
        if (c.A0 != 0)
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
        }
        else
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x60u;
            ram.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
        }
        // Three primitives are requested from the same allocator, and -1 resets the step to 0. All
        // of them get +0x32 = 8 before the header is read.
        c.A0 = 0x4u;
        c.V0 = 0x80040000u; // LUI
        c.V0 = ram.ReadU32(c.V0 - 0x3848);
        c.A1 = unchecked(3u);
        c.RA = 0x801C832C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = unchecked(c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A0 != c.V0)
        {
            c.V0 = unchecked(c.A0 << 1);
        }
        else
        {
            c.V0 = unchecked(c.A0 << 1);
            ram.WriteU16(c.S0 + 0x2C, (ushort)(0));
            goto block_32;
        }
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.A0);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80080000u; // LUI
        c.V1 = unchecked(c.V1 + 0x6FEC);
        c.A1 = unchecked(c.V0 + c.V1);
        c.V0 = ram.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000u;
        ram.WriteU32(c.S0 + 0x64, c.A0);
        c.V0 = unchecked(c.V0 | c.V1);
        if (c.A1 == 0)
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
        }
        else
        {
            ram.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x8u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ram.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                c.A1 = ram.ReadU32(c.A1);
            }
            while (c.A1 != 0);
        }
        // +0x7C points to a record: byte 0 is the width, stored at +0x80, and byte 1 the height,
        // stored at +0x82. The pointer then advances 2, so it addresses the characters.
        c.A0 = ram.ReadU32(c.S0 + 0x7C);
        c.V0 = ram.ReadU8(c.A0);
        ram.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
        c.V0 = ram.ReadU32(c.S0 + 0x7C);
        c.V1 = ram.ReadU8(c.A0 + 0x1);
        c.V0 = unchecked(c.V0 + 2u);
        ram.WriteU32(c.S0 + 0x7C, c.V0);
        ram.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
        goto block_32;
        block_25:
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 0x180u;
        ram.WriteU16(c.SP + 0x22, (ushort)(c.V0));
        c.V0 = 0x40u;
        ram.WriteU16(c.SP + 0x20, (ushort)(0));
        ram.WriteU16(c.SP + 0x24, (ushort)(c.V0));
        c.V0 = ram.ReadU16(c.S0 + 0x82);
        c.A3 = 0u;
        ram.WriteU16(c.SP + 0x26, (ushort)(c.V0));
        c.RA = 0x801C83F0;
        DialogueGlyphs.Clear(c, ram);
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80080000u; // LUI
        c.V1 = unchecked(c.V1 + 0x6FEC);
        c.A1 = unchecked(c.V0 + c.V1);
        if (c.A1 == 0)
        {
            c.A2 = unchecked(0u);
        }
        else
        {
            c.A2 = unchecked(0u);
            c.A0 = 0x80u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 != 0)
                {
                    c.V0 = unchecked(3u);
                }
                else
                {
                    c.V0 = unchecked(3u);
                    c.V0 = unchecked(6u);
                    ram.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                    c.V0 = 0x10u;
                    ram.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
                    // The first primitive is placed at +0x2/+0x6 minus half the width and half the
                    // height. Its +0x18/+0x19 take the low bytes of the width and height.
                    c.V0 = ram.ReadU16(c.S0 + 0x80);
                    c.V1 = ram.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = unchecked(c.V1 - c.V0);
                    ram.WriteU16(c.A1 + 0x8, (ushort)(c.V1));
                    c.V0 = ram.ReadU16(c.S0 + 0x82);
                    c.V1 = ram.ReadU16(c.S0 + 0x6);
                    ram.WriteU8(c.A1 + 0xC, (byte)(0));
                    ram.WriteU8(c.A1 + 0xD, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = unchecked(c.V1 - c.V0);
                    ram.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                    c.V0 = ram.ReadU8(c.S0 + 0x80);
                    ram.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                    c.V1 = ram.ReadU8(c.S0 + 0x82);
                    c.V0 = 0x1A1u;
                    ram.WriteU16(c.A1 + 0xE, (ushort)(c.V0));
                    c.V0 = 0x1FDu;
                    ram.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                    c.V0 = 8u;
                    ram.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    ram.WriteU8(c.A1 + 0x19, (byte)(c.V1));
                    goto block_26;
                }
                ram.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                // The border box spans x ± (w/2 + 4). The second primitive puts all four y values
                // at y - h/2 - 4, the third at y + h/2 + 4, so both start as flat lines. With x =
                // 0x80 and w = 0x40 the box runs from 0x5C to 0xA4.
                c.V1 = ram.ReadU16(c.S0 + 0x80);
                c.V0 = ram.ReadU16(c.S0 + 0x2);
                c.V1 = c.V1 >> 1;
                c.V0 = unchecked(c.V0 - c.V1);
                c.V0 = unchecked(c.V0 - 4u);
                ram.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
                ram.WriteU16(c.A1 + 0x8, (ushort)(c.V0));
                c.V1 = ram.ReadU16(c.S0 + 0x80);
                c.V0 = ram.ReadU16(c.S0 + 0x2);
                ram.WriteU8(c.A1 + 0x28, (byte)(0));
                ram.WriteU8(c.A1 + 0x1C, (byte)(0));
                ram.WriteU8(c.A1 + 0x10, (byte)(0));
                ram.WriteU8(c.A1 + 0x4, (byte)(0));
                ram.WriteU8(c.A1 + 0x29, (byte)(0));
                ram.WriteU8(c.A1 + 0x1D, (byte)(0));
                ram.WriteU8(c.A1 + 0x11, (byte)(0));
                ram.WriteU8(c.A1 + 0x5, (byte)(0));
                ram.WriteU8(c.A1 + 0x2A, (byte)(0));
                ram.WriteU8(c.A1 + 0x1E, (byte)(0));
                ram.WriteU8(c.A1 + 0x12, (byte)(0));
                ram.WriteU8(c.A1 + 0x6, (byte)(0));
                c.V1 = c.V1 >> 1;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 + 4u);
                ram.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                ram.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                c.V0 = 1u;
                if (c.A2 == c.V0)
                {
                    c.V1 = ram.ReadU16(c.S0 + 0x82);
                    c.V0 = ram.ReadU16(c.S0 + 0x6);
                    ram.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = unchecked(c.V0 - c.V1);
                    c.V0 = unchecked(c.V0 - 4u);
                }
                else
                {
                    c.V1 = ram.ReadU16(c.S0 + 0x82);
                    c.V0 = ram.ReadU16(c.S0 + 0x6);
                    ram.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x11, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x5, (byte)(c.A0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = unchecked(c.V0 + c.V1);
                    c.V0 = unchecked(c.V0 + 4u);
                }
                ram.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                ram.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                ram.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                ram.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                c.V0 = 0x1FCu;
                ram.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                c.V0 = 0x11u;
                ram.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                block_26:
                c.A1 = ram.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = unchecked(c.A2 + 1u);
            }
            c.A2 = unchecked(c.A2 + 1u);
        }
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        c.V0 = unchecked(c.V0 + 1u);
        goto block_30;
        block_27:
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.V1 = ram.ReadU16(c.S0 + 0x82);
        c.V0 = c.V0 >> 1;
        { long muls = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)muls; c.HI = (uint)(muls >> 32); }
        c.S2 = 0x80080000u; // LUI
        c.S2 = unchecked(c.S2 - 0x101C);
        c.S1 = c.S2;
        c.A0 = ram.ReadU32(c.S0 + 0x7C);
        c.A2 = 0u;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0)
        {
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
        }
        else
        {
            ram.WriteU16(c.SP + 0x28, (ushort)(0));
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ram.WriteU8(c.S1, (byte)(0));
                c.V0 = ram.ReadU16(c.S0 + 0x80);
                c.V1 = ram.ReadU16(c.S0 + 0x82);
                c.V0 = c.V0 >> 1;
                { long muls = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)muls; c.HI = (uint)(muls >> 32); }
                c.A2 = unchecked(c.A2 + 1u);
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = unchecked(c.S1 + 1u);
            }
            c.S1 = unchecked(c.S1 + 1u);
            c.S1 = c.S2;
        }
        c.S3 = 0x1u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Byte 0 ends the text. Byte 1 restarts drawing at buffer + w*8, which is 512 for w =
            // 0x40, and zeroes the cursor at SP+0x28. Every byte 1 targets that same offset. All
            // other bytes go through BlitChar with a row pitch of w/2.
            c.V0 = ram.ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = unchecked(0u);
                break;
            }
            c.A1 = unchecked(0u);
            if (c.V0 != c.S3)
            {
                c.A1 = unchecked(c.SP + 40u);
            }
            else
            {
                c.A1 = unchecked(c.SP + 40u);
                c.V0 = ram.ReadU16(c.S0 + 0x80);
                c.A0 = unchecked(c.A0 + 1u);
                ram.WriteU16(c.SP + 0x28, (ushort)(0));
                c.V0 = unchecked(c.V0 << 3);
                c.S1 = unchecked(c.S2 + c.V0);
                continue;
            }
            c.A3 = ram.ReadU16(c.S0 + 0x80);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801C863C;
            SoTN_lib.BlitChar_lib(c, m);
            c.A0 = c.V0;
        }
        c.A0 = c.S2;
        c.V0 = 0x180u;
        ram.WriteU32(c.SP + 0x10, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x80);
        c.A2 = 0u;
        ram.WriteU32(c.SP + 0x14, c.V0);
        c.V0 = ram.ReadU16(c.S0 + 0x82);
        c.A3 = 0u;
        ram.WriteU32(c.SP + 0x18, c.V0);
        c.RA = 0x801C866C;
        SoTN_main.LoadTPage(c, m);
        goto block_29;
        block_28:
        c.V0 = ram.ReadU16(c.S0 + 0x86);
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.At = 0x80080000u; // LUI
        c.At = unchecked(c.At + c.V0);
        c.A1 = ram.ReadU32(c.At + 0x6FEC);
        if (c.A1 == 0)
        {
            c.A2 = unchecked(0u);
        }
        else
        {
            c.A2 = unchecked(0u);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 == 0)
                {
                    c.V0 = ram.ReadU16(c.S0 + 0x82);
                    c.V1 = ram.ReadU16(c.S0 + 0x86);
                    c.V0 = unchecked(c.V0 + 8u);
                    { long muls = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)muls; c.HI = (uint)(muls >> 32); }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = unchecked(c.V0 + 7u);
                    }
                    c.V0 = unchecked((uint)((int)c.V0 >> 3));
                    c.V1 = ram.ReadU16(c.A1 + 0xA);
                    // The second primitive extends down from its unchanged +0xA, and the third
                    // extends up from its unchanged +0x22. One colour byte of each drops 16 per
                    // call, reaching 0 from 0x80 at t = 8.
                    c.A0 = ram.ReadU8(c.A1 + 0x12);
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.A0 = unchecked(c.A0 - 16u);
                    ram.WriteU16(c.A1 + 0x2E, (ushort)(c.V1));
                    ram.WriteU16(c.A1 + 0x22, (ushort)(c.V1));
                    ram.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                }
                else
                {
                    c.V0 = ram.ReadU16(c.S0 + 0x82);
                    c.V1 = ram.ReadU16(c.S0 + 0x86);
                    c.V0 = unchecked(c.V0 + 8u);
                    { long muls = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)muls; c.HI = (uint)(muls >> 32); }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = unchecked(c.V0 + 7u);
                    }
                    c.V0 = unchecked((uint)((int)c.V0 >> 3));
                    c.V1 = ram.ReadU16(c.A1 + 0x22);
                    c.A0 = ram.ReadU8(c.A1 + 0x29);
                    c.V1 = unchecked(c.V1 - c.V0);
                    c.A0 = unchecked(c.A0 - 16u);
                    ram.WriteU16(c.A1 + 0x16, (ushort)(c.V1));
                    ram.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                    ram.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                    ram.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                }
                c.A1 = ram.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = unchecked(c.A2 + 1u);
            }
            c.A2 = unchecked(c.A2 + 1u);
        }
        c.V1 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = 0x8u;
        if (c.V1 != c.V0)
        {
            goto block_32;
        }
        block_29:
        c.V0 = ram.ReadU16(c.S0 + 0x2C);
        ram.WriteU16(c.S0 + 0x86, (ushort)(0));
        c.V0 = unchecked(c.V0 + 1u);
        block_30:
        ram.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
        goto block_32;
        block_31:
        c.V1 = ram.ReadU32(c.S0 + 0x64);
        c.V0 = unchecked(c.V1 << 1);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.At = 0x80080000u; // LUI
        c.At = unchecked(c.At + c.V0);
        // 0x6FEC + 0x32 is +0x32 of the first primitive, cleared each call. Once +0x86 exceeds the
        // duration at +0x30, the entity is destroyed; with the default 0x60 that happens on call
        // 97.
        ram.WriteU16(c.At + 0x701E, (ushort)(0));
        c.V0 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = unchecked(c.V0 + 1u);
        ram.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
        c.V1 = ram.ReadU16(c.S0 + 0x86);
        c.V0 = ram.ReadU16(c.S0 + 0x30);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C87D0;
            SoTN_lib.DestroyEntity_lib(c, m);
        }
        block_32:
        c.RA = ram.ReadU32(c.SP + 0x48);
        c.S3 = ram.ReadU32(c.SP + 0x44);
        c.S2 = ram.ReadU32(c.SP + 0x40);
        c.S1 = ram.ReadU32(c.SP + 0x3C);
        c.S0 = ram.ReadU32(c.SP + 0x38);
        c.SP = unchecked(c.SP + 80u);
        return;
        block_33:
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x86C);
        c.RA = 0x801C8F88;
        SoTN_lib.InitializeEntity_lib(c, m);
        c.A0 = 2u;
        c.V0 = 1u;
        // Sets +0x10 = 1 and +0x12 = 4, then sets step 2 before dispatching 0x801C95FC.
        ram.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
        c.V0 = 4u;
        ram.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
        c.RA = 0x801C8FA0;
        SoTN_lib.SetStep_lib(c, m);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C95FC);
        return;
        block_34:
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x2714);
        c.RA = 0x801C8FB8;
        SoTN_lib.UnkCollisionFunc3_lib(c, m);
        // Bit 0 of the collision result picks the path: set goes to func_801C923C, clear
        // dispatches 0x801C95FC.
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C95FC);
            return;
        }
        SoTN_lib.func_801C923C(c, m);
        return;
        block_35:
        c.V0 = ram.ReadU16(c.S1 + 0x2E);
        if (c.V0 != 0)
        {
            c.V1 = 0x80u;
        }
        else
        {
            c.V1 = 0x80u;
            c.V0 = ram.ReadU16(c.S1 + 0x2E);
            ram.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
            c.V0 = unchecked(c.V0 + 1u);
            ram.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
        }
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x272C);
        c.A1 = c.S1;
        c.RA = 0x801C8FFC;
        SoTN_lib.AnimateEntity_lib(c, m);
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x2724);
        c.RA = 0x801C900C;
        SoTN_lib.UnkCollisionFunc2_lib(c, m);
        // +0x8 gets ±0x6000 according to the facing flag at +0x14. +0x80 counts down; at zero it
        // reloads 0x80 and flips +0x14, so the enemy turns every 128 calls.
        c.V0 = ram.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0x6000u;
        }
        else
        {
            c.V0 = 0x6000u;
            c.V0 = 0xFFFFA000u;
        }
        ram.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 0x80);
        c.V0 = unchecked(c.V0 - 1u);
        ram.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
        c.V0 = unchecked(c.V0 << 16);
        if (c.V0 != 0)
        {
            c.V1 = 0x80u;
        }
        else
        {
            c.V1 = 0x80u;
            c.V0 = ram.ReadU16(c.S1 + 0x14);
            ram.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
            c.V0 = c.V0 ^ 1;
            ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
        }
        c.RA = 0x801C9058;
        SoTN_lib.Random_lib(c, m);
        // Random & 63 == 0 gives a 1-in-64 chance per call to spawn entity 29 from the range
        // starting at 0x8007D858 (end 0x8007D858 + 0x1780). A null result skips the spawn. The
        // child is moved 16 in +0x2 toward the facing side and 12 in +0x6.
        c.V0 = c.V0 & 63;
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000u; // LUI
            c.A0 = unchecked(c.A0 - 0x27A8);
            c.A1 = unchecked(c.A0 + 0x1780);
            c.RA = 0x801C9074;
            SoTN_lib.AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 29u;
            }
            else
            {
                c.A0 = 29u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C908C;
                SoTN_lib.CreateEntityFromEntity_lib(c, m);
                c.V0 = ram.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU16(c.S0 + 0x2);
                    c.V0 = unchecked(c.V0 + 16u);
                }
                else
                {
                    c.V0 = ram.ReadU16(c.S0 + 0x2);
                    c.V0 = unchecked(c.V0 - 16u);
                }
                ram.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 0x6);
                c.V0 = unchecked(c.V0 + 12u);
                ram.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
            }
        }
        c.RA = 0x801C90D0;
        // Bit 0 of the 0x801C29A4 result is compared with the u16 at 0x800733EC. Only when they
        // match and the x distance to the player is under 128 does +0x14 become S0^1 and the step
        // become 3.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
        c.V1 = 0x80070000u; // LUI
        c.V1 = ram.ReadU16(c.V1 + 0x33EC);
        c.S0 = c.V0 & 1;
        if (c.V1 != c.S0)
        {
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C95FC);
            return;
        }
        c.RA = 0x801C90EC;
        SoTN_lib.GetDistanceToPlayerX_lib(c, m);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.S0 ^ 1;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C95FC);
            return;
        }
        c.V0 = c.S0 ^ 1;
        ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
        c.A0 = 3u;
        c.RA = 0x801C9104;
        SoTN_lib.SetStep_lib(c, m);
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C95FC);
        return;
        block_36:
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x27BC);
        c.A1 = c.S1;
        c.RA = 0x801C911C;
        SoTN_lib.AnimateEntity_lib(c, m);
        // A zero result from AnimateEntity sets +0x14 to the inverse of bit 0 from 0x801C29A4.
        if (c.V0 == 0)
        {
            c.RA = 0x801C912C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C29A4);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ram.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
        }
        c.A0 = 0x80180000u; // LUI
        c.A0 = unchecked(c.A0 + 0x2724);
        c.RA = 0x801C9148;
        SoTN_lib.UnkCollisionFunc2_lib(c, m);
        c.V0 = ram.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0)
        {
            c.V0 = 0xC000u;
        }
        else
        {
            // 0xFFFF0000 | 0x4000 is -0xC000, mirroring 0xC000 for the other facing.
            c.V0 = 0xC000u;
            c.V0 = 0xFFFF0000u;
            c.V0 = c.V0 | 0x4000;
        }
        ram.WriteU32(c.S1 + 0x8, c.V0);
        c.RA = 0x801C9168;
        SoTN_lib.Random_lib(c, m);
        c.V0 = c.V0 & 63;
        SoTN_no1.EntityBigRedFireball_no1(c, m);
    }
#endif
}
