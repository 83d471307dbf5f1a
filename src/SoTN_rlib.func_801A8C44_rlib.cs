/*
 * Runs one per-frame update for a game entity whose address arrives in A0. The halfword at +44 is
 * a state number, and it picks a handler through a table of code addresses held in memory. The
 * handlers claim a chain of 52-byte primitive records, draw text into a scratch pixel buffer at
 * 0x8007EFE4, upload it with LoadTPage, and animate the quads over fixed frame counts before
 * destroying the entity. Handlers in the first group use S1 as the entity pointer and leave
 * through L_Return. They run a shared tail that blinks the item and spawns and fades small sparkle
 * quads. Handlers in the second group use S0 as the entity pointer and leave through L_Exit, which
 * restores a different set of registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rlib
{   

    /// <summary>
    /// Works only on the CpuContext registers and emulated memory. It opens an 80-byte stack frame
    /// and saves RA and S0–S5 at SP+48..72. SP+32..39 holds a four-halfword rectangle for
    /// ClearImage, SP+40 is a halfword handed to RLIB_BlitChar, and SP+16..24 carry the extra
    /// LoadTPage arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A8C44_rlib(CpuContext c, IMemory m)
    {
        // The cast means the method needs a PSMemory instance; any other IMemory implementation
        // makes this line throw InvalidCastException.
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Every stack offset used below is relative to this lowered SP, so the matching +80 in
        // each epilogue has to stay paired with it.
        c.SP = unchecked(c.SP - 80);
        memory.WriteU32(c.SP + 52, c.S1);
        // From here on the first group of handlers reaches the entity's fields as S1+offset. S1
        // was saved above so it can be restored on return.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 72, c.RA);
        memory.WriteU32(c.SP + 68, c.S5);
        memory.WriteU32(c.SP + 64, c.S4);
        memory.WriteU32(c.SP + 60, c.S3);
        memory.WriteU32(c.SP + 56, c.S2);
        memory.WriteU32(c.SP + 48, c.S0);
        // The low 15 bits of the halfword at +48 go into S4. S4 then serves as an index: into the
        // byte table at 0x80097964, and, shifted left by 4, into an array of 16-byte entries.
        c.V0 = memory.ReadU16(c.S1 + 48);
        c.V1 = memory.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.S4 = c.V0 & 0x7FFF;
        }
        else
        {
            c.S4 = c.V0 & 0x7FFF;
            // States 1 to 4 are forced to state 5 when the byte at +72 is nonzero. States of 5 and
            // above jump straight to the range check at L_CheckState.
            c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
                goto L_CheckState;
            }
            c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
            c.V0 = memory.ReadU8(c.S1 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                // The forced value is written back to +44 and read again, so both the jump-table
                // index and later state tests see 5.
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V1 = memory.ReadU16(c.S1 + 44);
            }
        }
        // States of 10 or more bypass the handler table and go directly to the shared sparkle and
        // blink tail at L_801A9508.
        c.V0 = (uint)((c.V1 < 10) ? 1 : 0);
        L_CheckState:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_801A9508;
        }
        c.V0 = c.V1 << 2;
        // The table starts at 0x801A07C4 and has 4-byte entries. For example, state 3 reads the
        // word at 0x801A07D0.
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At + 0x7C4);
        // The word read from the table is a code address, and known handler addresses map onto the
        // labels below.
        switch (c.V0)
        {
            case 0x801A8CC8: goto L_801A8CC8;
            case 0x801A8E98: goto L_801A8E98;
            case 0x801A8EF8: goto L_801A8EF8;
            case 0x801A90B8: goto L_801A90B8;
            case 0x801A9180: goto L_801A9180;
            case 0x801A9230: goto L_801A9230;
            case 0x801A93A8: goto L_801A93A8;
            case 0x801A9508: goto L_801A9508;
            case 0x801A9884: goto L_801A9884;
            case 0x801A9968: goto L_801A9968;
            case 0x801A9B44: goto L_801A9B44;
            case 0x801A9C1C: goto L_801A9C1C;
            case 0x801A9D20: goto L_801A9D20;
        }
        // An address not listed in the switch is run through Dispatcher.Call, and the method
        // returns right after that call.
        Dispatcher.Call(c, m, c.V0);
        return;
        L_801A8CC8:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU8(c.At + 31076);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
            goto L_DestroySelf;
        // RLIB_InitializeEntity is given the address 0x801805E0 in A0.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x5E0;
        c.S0 = 0;
        c.RA = 0x801A8CF8;
        RLIB_InitializeEntity(c, m);
        // S5 points at a table of 31 halfwords at 0x801B13F0. The loop below finds the first zero
        // entry and leaves its index in S0.
        c.S5 = 0x801B0000;
        c.S5 = c.S5 + 0x13F0;
        c.V0 = c.S0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Shifting S0 left 16 and then arithmetically right 15 sign-extends the index and
            // doubles it into a byte offset. For example, index 3 gives offset 6.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = memory.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S0 + 1;
                goto L_SlotFound;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The scan stops after index 30. If the loop leaves S0 at 31, every entry was nonzero.
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0)
                break;
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        L_SlotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // If no entry is free, or if the allocator below returns -1, the state at +44 is reset to
        // 0 and the method returns with nothing claimed.
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = 4;
        }
        else
        {
            c.A0 = 4;
            c.V0 = 0x80040000;
            // The function pointer stored at 0x8003C7B8 is called with A0=4 and A1=7. Its result
            // is sign-extended from 16 bits into S2 as a primitive index, and -1 means failure.
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = 7;
            c.RA = 0x801A8D5C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 != c.V0)
            {
                c.V1 = 0x800000;
                goto L_SlotClaimed;
            }
            c.V1 = 0x800000;
        }
        memory.WriteU16(c.S1 + 44, (ushort)0);
        goto L_Return;
        L_SlotClaimed:
        c.V0 = memory.ReadU32(c.S1 + 52);
        // The primitive index is kept at +100 and the slot index at +140, and bit 0x800000 is set
        // in the flag word at +52.
        memory.WriteU32(c.S1 + 100, c.S2);
        memory.WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10;
        // The claimed slot is marked with the value 0x10, so later scans treat it as taken.
        memory.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 0x80040000;
        // S4 selects a 16-byte entry from the array whose base is stored at 0x8003C850. That
        // entry's halfwords at +8 and +10 are passed with the slot index to the function stored at
        // 0x8003C82C.
        c.V1 = memory.ReadU32(c.V1 - 14256);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = memory.ReadU16(c.V0 + 8);
        c.A1 = memory.ReadU16(c.V0 + 10);
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 14292);
        c.A2 = c.S3;
        c.RA = 0x801A8DC8;
        Dispatcher.Call(c, m, c.V0);
        // The index is scaled by 52 through shifts: 3x, then 12x, then 13x, then 52x. For example,
        // index 2 gives 104, so the record is at 0x80087054.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        // If the computed address is zero, the chain walk is skipped.
        if (c.A2 == 0)
        {
            c.A3 = 0;
        }
        else
        {
            c.A3 = 0;
            // The slot picks a 16x16 cell in a grid of 8 columns. For slot 9: (9&7)<<4 = 0x10, so
            // T0=0x11 and A1=0x1F; (9&0x18)<<1 = 0x10, so A0=0x91 and V1=0x9F. T1 is 9+0x1D0 =
            // 0x1D9.
            c.T3 = 8;
            c.T2 = 0x1A;
            c.T1 = c.S0 + 0x1D0;
            c.V1 = c.S0;
            c.V0 = c.V1 & 0x7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 0x1;
            c.A1 = c.V0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the first record in the chain gets the cell coordinates and +50=6. Every
                // later record only has +50 set to 8.
                if (c.A3 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    memory.WriteU16(c.A2 + 50, (ushort)c.T3);
                    goto L_PrimTail;
                }
                memory.WriteU16(c.A2 + 26, (ushort)c.T2);
                memory.WriteU16(c.A2 + 14, (ushort)c.T1);
                memory.WriteU8(c.A2 + 36, (byte)c.T0);
                memory.WriteU8(c.A2 + 12, (byte)c.T0);
                memory.WriteU8(c.A2 + 48, (byte)c.A1);
                memory.WriteU8(c.A2 + 24, (byte)c.A1);
                memory.WriteU8(c.A2 + 25, (byte)c.A0);
                memory.WriteU8(c.A2 + 13, (byte)c.A0);
                memory.WriteU8(c.A2 + 49, (byte)c.V1);
                memory.WriteU8(c.A2 + 37, (byte)c.V1);
                memory.WriteU16(c.A2 + 50, (ushort)c.V0);
                // Every record gets +38=0x7E. The first word of each record is the next-record
                // pointer, and the walk ends when it reads 0.
                L_PrimTail:
                c.V0 = 0x7E;
                memory.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.A2 = memory.ReadU32(c.A2);
                if (c.A2 == 0)
                    break;
                c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
        }
        // Starts a bobbing motion. +4 is set to 0x8000, the word at +12 to 0x4000, the halfword at
        // +144 to a 64-frame countdown, and the word at +148 to a step of -0x200.
        c.V0 = 0xFFFF8000;
        memory.WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 0x4000;
        memory.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 0x40;
        memory.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 0xFFFFFE00;
        memory.WriteU32(c.S1 + 148, c.V0);
        goto L_801A9508;
        L_801A8E98:
        c.V0 = memory.ReadU32(c.S1 + 12);
        c.V1 = memory.ReadU16(c.S1 + 144);
        c.A0 = memory.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        memory.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 != 0)
        {
            memory.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            memory.WriteU32(c.S1 + 12, c.V0);
            c.V0 = memory.ReadU32(c.S1 + 148);
            c.V1 = 0x40;
            memory.WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V0 = 0u - c.V0;
            memory.WriteU32(c.S1 + 148, c.V0);
        }
        c.RA = 0x801A8ED8;
        // func_801A632C runs after every motion step.
        func_801A632C(c, m);
        // The slot table entry at +140 is sign-extended, doubled, and rewritten as 0x10 each
        // frame, which keeps the slot marked as taken.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 140);
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        memory.WriteU16(c.At + 0x13F0, (ushort)c.V1);
        goto L_801A9508;
        L_801A8EF8:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 14264);
        c.A1 = 0x2000;
        c.RA = 0x801A8F14;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)((c.S0 < 22) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.SP + 32;
        }
        else
        {
            c.A0 = c.SP + 32;
            c.V0 = (uint)((c.S0 < 20) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                goto L_ClearRect;
            }
            c.A1 = 0;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            c.V0 = memory.ReadU8(c.At + 31076);
            c.V0 = c.V0 ^ 2;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            memory.WriteU8(c.At + 31076, (byte)c.V0);
        }
        c.A1 = 0;
        L_ClearRect:
        c.A2 = 0;
        c.A3 = 0;
        // Bit 0x10000 is set in the flag word at +52.
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S1 + 52, c.V0);
        // The rectangle at SP+32 is x=0, y=0x100, w=0x40, h=0x10. ClearImage receives it with
        // A1–A3 all 0 as the fill colour.
        c.V0 = 0x100;
        memory.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        memory.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 0x10;
        memory.WriteU16(c.SP + 32, (ushort)0);
        memory.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801A8F88;
        SoTN_main.ClearImage(c, m);
        // Exactly three records are walked from the head of the claimed chain. A3 counts 0, 1, 2
        // and T0, A0 and A1 hold 0x10, 0x80 and 0xA7.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        do
        {
            Interrupts.Poll(c, m);
            if (c.A3 != 0)
            {
                c.V0 = 3;
            }
            else
            {
                // The first record is set up as a textured sprite: +7=6, +8 and +10 at 0x10 and
                // 0xA0, +14=0x1A1, +38=0x1FE. The value 8 goes into +50 at L_QuadLoopTail.
                c.V0 = 3;
                c.V0 = 6;
                memory.WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 0xA0;
                memory.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = 0xF0;
                memory.WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 0x1A1;
                memory.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 0x1FE;
                memory.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 8;
                memory.WriteU16(c.A2 + 26, (ushort)c.T0);
                memory.WriteU16(c.A2 + 8, (ushort)c.T0);
                memory.WriteU8(c.A2 + 12, (byte)0);
                memory.WriteU8(c.A2 + 13, (byte)0);
                memory.WriteU8(c.A2 + 25, (byte)c.T0);
                goto L_QuadLoopTail;
            }
            // The second and third records get +7=3, and all four corners collapse to x 0x80, y
            // 0xA7 with colours zeroed. Record 1 then lights bytes 6, 18, 30 and 42; record 2
            // lights bytes 5, 17, 29 and 41.
            memory.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 1;
            memory.WriteU16(c.A2 + 44, (ushort)c.A0);
            memory.WriteU16(c.A2 + 32, (ushort)c.A0);
            memory.WriteU16(c.A2 + 20, (ushort)c.A0);
            memory.WriteU16(c.A2 + 8, (ushort)c.A0);
            memory.WriteU16(c.A2 + 46, (ushort)c.A1);
            memory.WriteU16(c.A2 + 34, (ushort)c.A1);
            memory.WriteU16(c.A2 + 22, (ushort)c.A1);
            memory.WriteU16(c.A2 + 10, (ushort)c.A1);
            memory.WriteU8(c.A2 + 40, (byte)0);
            memory.WriteU8(c.A2 + 28, (byte)0);
            memory.WriteU8(c.A2 + 16, (byte)0);
            memory.WriteU8(c.A2 + 4, (byte)0);
            memory.WriteU8(c.A2 + 41, (byte)0);
            memory.WriteU8(c.A2 + 29, (byte)0);
            memory.WriteU8(c.A2 + 17, (byte)0);
            memory.WriteU8(c.A2 + 5, (byte)0);
            memory.WriteU8(c.A2 + 42, (byte)0);
            memory.WriteU8(c.A2 + 30, (byte)0);
            memory.WriteU8(c.A2 + 18, (byte)0);
            if (c.A3 != c.V0)
            {
                memory.WriteU8(c.A2 + 6, (byte)0);
            }
            else
            {
                memory.WriteU8(c.A2 + 6, (byte)0);
                memory.WriteU8(c.A2 + 42, (byte)c.A0);
                memory.WriteU8(c.A2 + 30, (byte)c.A0);
                memory.WriteU8(c.A2 + 18, (byte)c.A0);
                memory.WriteU8(c.A2 + 6, (byte)c.A0);
                goto L_QuadSetMode;
            }
            memory.WriteU8(c.A2 + 41, (byte)c.A0);
            memory.WriteU8(c.A2 + 29, (byte)c.A0);
            memory.WriteU8(c.A2 + 17, (byte)c.A0);
            memory.WriteU8(c.A2 + 5, (byte)c.A0);
            L_QuadSetMode:
            c.V0 = 0x1FD;
            memory.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 0x11;
            L_QuadLoopTail:
            memory.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        // Setup is done in a single frame, so the state advances by one.
        c.V0 = memory.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_StoreState;
        L_801A90B8:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 4124;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        // The first string's address is read from the word at 0x80181528.
        c.A0 = memory.ReadU32(c.A0 + 5416);
        c.A3 = 0xBFF;
        memory.WriteU16(c.SP + 40, (ushort)0);
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU8(c.V0, (byte)0);
            c.A3 = c.A3 - 1;
            if ((int)c.A3 < 0)
                break;
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.SP + 40, (ushort)0);
        c.S2 = c.S4 << 4;
        while (true)
        {
            Interrupts.Poll(c, m);
            // A zero byte ends a string. The first time, S0 is still 0, so the second string's
            // address is loaded from the first word of the 16-byte entry chosen by S4. The second
            // zero ends the loop, which joins the two strings.
            c.V0 = memory.ReadU8(c.A0);
            if (c.V0 != 0)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                if (c.S0 != 0)
                {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14256);
                c.V0 = c.S2 + c.V0;
                c.A0 = memory.ReadU32(c.V0);
                continue;
            }
            // RLIB_BlitChar receives the character pointer, the SP+40 halfword, the buffer and a
            // row pitch of 0xC0 bytes. The pointer it returns in V0 becomes the next character
            // pointer.
            c.A2 = c.S3;
            c.A3 = 0xC0;
            c.RA = 0x801A9130;
            RLIB_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage gets buffer, 0, 0, x=0, y=0x100, and on the stack w=0x180 and h=0x10. At 4
        // bits per pixel, 0x180/2 × 16 rows = 0xC00 bytes, which matches the cleared buffer and
        // the 0xC0 pitch.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 0x100;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = 0x180;
        memory.WriteU32(c.SP + 20, c.V0);
        c.V0 = 0x10;
        memory.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801A9164;
        SoTN_main.LoadTPage(c, m);
        // The counter at +124 restarts at 0. The final SP+40 halfword is kept at +126 for the
        // slide-out step, and the state advances.
        c.V0 = memory.ReadU16(c.S1 + 44);
        memory.WriteU16(c.S1 + 124, (ushort)0);
        c.V1 = memory.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 126, (ushort)c.V1);
        memory.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801A9508;
        L_801A9180:
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = memory.ReadU32(c.At + 0x6FEC);
        do
        {
            Interrupts.Poll(c, m);
            // Each frame the two records spread apart. The first moves +22 by -4, +46 by +2, +32
            // by -3 and +44 by +3; the second moves +22 by -2, +46 by +4, +8 by -3 and +20 by +3.
            // Over 8 frames the first record's +22 moves by -32.
            if (c.A3 == 0)
            {
                c.A0 = memory.ReadU16(c.A2 + 22);
                c.A1 = memory.ReadU16(c.A2 + 46);
                c.V0 = memory.ReadU16(c.A2 + 32);
                c.V1 = memory.ReadU16(c.A2 + 44);
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                memory.WriteU16(c.A2 + 32, (ushort)c.V0);
                memory.WriteU16(c.A2 + 44, (ushort)c.V1);
            }
            else
            {
                c.A0 = memory.ReadU16(c.A2 + 22);
                c.A1 = memory.ReadU16(c.A2 + 46);
                c.V0 = memory.ReadU16(c.A2 + 8);
                c.V1 = memory.ReadU16(c.A2 + 20);
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                memory.WriteU16(c.A2 + 8, (ushort)c.V0);
                memory.WriteU16(c.A2 + 20, (ushort)c.V1);
            }
            memory.WriteU16(c.A2 + 22, (ushort)c.A0);
            memory.WriteU16(c.A2 + 10, (ushort)c.A0);
            memory.WriteU16(c.A2 + 46, (ushort)c.A1);
            memory.WriteU16(c.A2 + 34, (ushort)c.A1);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        } while (c.V0 != 0);
        // This shares the +124 frame counter and the 8-frame limit with the fan step below.
        goto L_AdvanceCounter;
        L_801A9230:
        c.A3 = 0;
        // A0 = counter × 120 is divided by 7. The code multiplies by the signed reciprocal
        // 0x92492493, adds the dividend, shifts right by 2, and subtracts the sign. For example,
        // counter 7 gives 840/7 = 120, and counter 3 gives 360/7 = 51.
        c.A2 = 0x92490000;
        c.A1 = memory.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long T133 = (int)(c.A0) * (long)(int)(c.A2);
        c.LO = (uint)T133;
        c.HI = (uint)(T133 >> 32);
        c.V0 = 0x80;
        // V1 = (counter+1) × 12. For counter 0 that is 12, giving T1=0x74 and T0=0x8C; for counter
        // 7 it is 96, giving T1=0x20 and T0=0xE0.
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = memory.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do
        {
            Interrupts.Poll(c, m);
            // The first record spans x from A0+0x68 to 0x98-A0, with T0/T1 on its other corners.
            // The later records swap those roles. Each pass also fades one colour byte pair by
            // 0x10.
            if (c.A3 != 0)
            {
                c.V0 = c.A0 + 0x68;
            }
            else
            {
                c.V0 = c.A0 + 0x68;
                memory.WriteU16(c.A2 + 32, (ushort)c.V0);
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                memory.WriteU16(c.A2 + 20, (ushort)c.T1);
                memory.WriteU16(c.A2 + 8, (ushort)c.T0);
                memory.WriteU16(c.A2 + 44, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                // The y values come from four tables of 8 halfwords at 0x8018152C, 0x8018153C,
                // 0x8018154C and 0x8018155C. Each is indexed by counter × 2 and offset by 0xA7, so
                // the counter must stay below 8.
                c.V0 = memory.ReadU16(c.At + 5436);
                c.V0 = c.V0 + 0xA7;
                memory.WriteU16(c.A2 + 22, (ushort)c.V0);
                memory.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.A2 + 42);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V1 = memory.ReadU16(c.At + 5420);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                memory.WriteU8(c.A2 + 42, (byte)c.V0);
                memory.WriteU8(c.A2 + 30, (byte)c.V0);
                goto L_FanLoopTail;
            }
            memory.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 0x98;
            c.V0 = c.V0 - c.A0;
            memory.WriteU16(c.A2 + 20, (ushort)c.V0);
            memory.WriteU16(c.A2 + 44, (ushort)c.T1);
            memory.WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V0 = memory.ReadU16(c.At + 5452);
            c.V0 = c.V0 + 0xA7;
            memory.WriteU16(c.A2 + 22, (ushort)c.V0);
            memory.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.A2 + 17);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V1 = memory.ReadU16(c.At + 5468);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V1 + 0xA7;
            memory.WriteU8(c.A2 + 17, (byte)c.V0);
            memory.WriteU8(c.A2 + 5, (byte)c.V0);
            L_FanLoopTail:
            memory.WriteU16(c.A2 + 46, (ushort)c.V1);
            memory.WriteU16(c.A2 + 34, (ushort)c.V1);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        } while (c.V0 != 0);
        L_AdvanceCounter:
        c.V0 = memory.ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1)
            goto L_801A9508;
        c.V0 = memory.ReadU16(c.S1 + 44);
        memory.WriteU16(c.S1 + 124, (ushort)0);
        c.V0 = c.V0 + 1;
        L_StoreState:
        memory.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801A9508;
        L_801A93A8:
        c.V1 = memory.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.S1 + 126);
        c.V0 = 0x80;
        memory.WriteU16(c.A2 + 50, (ushort)0);
        c.V0 = c.V0 - c.V1;
        memory.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 124);
        // The counter is incremented before it is compared. From a start of 0, the entity is
        // destroyed on the 97th frame of this state.
        c.V0 = (uint)((c.V0 < 97) ? 1 : 0);
        if (c.V0 != 0)
            goto L_801A9508;
        L_DestroySelf:
        c.A0 = c.S1;
        c.RA = 0x801A9410;
        DestroyEntity_rlib(c, m);
        goto L_Return;
        L_SparkleSetup:
        Interrupts.Poll(c, m);
        c.V0 = 0x1A;
        memory.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 0x1B1;
        memory.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 0x10;
        memory.WriteU8(c.A2 + 48, (byte)c.V0);
        memory.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 0x50;
        memory.WriteU8(c.A2 + 25, (byte)c.V0);
        memory.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 0x60;
        memory.WriteU8(c.A2 + 36, (byte)0);
        memory.WriteU8(c.A2 + 12, (byte)0);
        memory.WriteU8(c.A2 + 49, (byte)c.V0);
        memory.WriteU8(c.A2 + 37, (byte)c.V0);
        // The spawn counter at +130, masked with 7, indexes offset tables at 0x8018156C (x) and
        // 0x8018157C (y). The result is a 12-pixel square centred on the halfwords at +2 and +6
        // plus the offset. For example, +2=100 with offset 4 spans x 98 to 110.
        c.V1 = memory.ReadU16(c.S1 + 130);
        c.S0 = memory.ReadU16(c.S1 + 2);
        c.V1 = c.V1 & 0x7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = memory.ReadU16(c.At + 5484);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        memory.WriteU16(c.A2 + 32, (ushort)c.A0);
        memory.WriteU16(c.A2 + 8, (ushort)c.A0);
        memory.WriteU16(c.A2 + 44, (ushort)c.V0);
        memory.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = memory.ReadU16(c.S1 + 6);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = memory.ReadU16(c.At + 5500);
        c.V0 = 0x80;
        memory.WriteU8(c.A2 + 40, (byte)c.V0);
        memory.WriteU8(c.A2 + 28, (byte)c.V0);
        memory.WriteU8(c.A2 + 16, (byte)c.V0);
        memory.WriteU8(c.A2 + 4, (byte)c.V0);
        memory.WriteU8(c.A2 + 41, (byte)c.V0);
        memory.WriteU8(c.A2 + 29, (byte)c.V0);
        memory.WriteU8(c.A2 + 17, (byte)c.V0);
        memory.WriteU8(c.A2 + 5, (byte)c.V0);
        memory.WriteU8(c.A2 + 42, (byte)c.V0);
        memory.WriteU8(c.A2 + 30, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        memory.WriteU16(c.A2 + 22, (ushort)c.A0);
        memory.WriteU16(c.A2 + 10, (ushort)c.A0);
        memory.WriteU16(c.A2 + 46, (ushort)c.V1);
        memory.WriteU16(c.A2 + 34, (ushort)c.V1);
        memory.WriteU8(c.A2 + 18, (byte)c.V0);
        memory.WriteU8(c.A2 + 6, (byte)c.V0);
        // The age byte at +19 starts at 0, and +50=0x37 marks the record as in use, so the next
        // scan skips it.
        c.V0 = 0x7F;
        memory.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 0x37;
        memory.WriteU8(c.A2 + 19, (byte)0);
        memory.WriteU16(c.A2 + 50, (ushort)c.V0);
        goto L_SparkleNext;
        L_801A9508:
        c.V0 = memory.ReadU16(c.S1 + 44);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0)
            goto L_UpdateSparkles;
        c.A1 = 0x80040000;
        // RLIB_BlinkItem gets the entity and the halfword at 0x8003C998.
        c.A1 = memory.ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 0x801A952C;
        RLIB_BlinkItem(c, m);
        c.V0 = memory.ReadU32(c.S1 + 100);
        // A3 counts down from 2 past zero, so three next-pointer hops are taken. The sparkle
        // records begin at the fourth record of the chain.
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        c.V0 = memory.ReadU16(c.S1 + 128);
        // +128 is a spawn cooldown. A spawn sets it to 4, and the following frames count it 4→3,
        // 3→2, 2→1, 1→0, so a new sparkle is tried every 5th frame.
        if (c.V0 != 0)
        {
            c.A3 = 0;
            goto L_CountDown;
        }
        c.A3 = 0;
        c.V1 = 8;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1)
            {
                c.A3 = c.A3 + 1;
                goto L_SparkleSetup;
            }
            c.A3 = c.A3 + 1;
            c.A2 = memory.ReadU32(c.A2);
            c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        } while (c.V0 != 0);
        L_SparkleNext:
        c.V0 = memory.ReadU16(c.S1 + 130);
        c.V1 = 4;
        memory.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto L_UpdateSparkles;
        L_CountDown:
        c.V0 = memory.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        L_UpdateSparkles:
        c.V0 = memory.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = memory.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0)
        {
            c.A3 = 8;
        }
        else
        {
            c.A3 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.A2 + 50);
                // Records marked free (8) are not animated.
                if (c.V0 != c.A3)
                {
                    // The age byte at +19 decides the shape change. Age 0, 4, 8, … takes the
                    // second branch, which shrinks the square from both sides and moves +46 up by
                    // 2. Other ages shift only the top and bottom y values by one.
                    c.V0 = memory.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0)
                    {
                        c.V1 = memory.ReadU16(c.A2 + 22);
                        c.A0 = memory.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        memory.WriteU16(c.A2 + 22, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        memory.WriteU16(c.A2 + 10, (ushort)c.V1);
                        memory.WriteU16(c.A2 + 46, (ushort)c.V0);
                        memory.WriteU16(c.A2 + 34, (ushort)c.A0);
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.A2 + 46);
                        c.V1 = memory.ReadU16(c.A2 + 32);
                        c.A0 = memory.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        memory.WriteU16(c.A2 + 46, (ushort)c.V0);
                        memory.WriteU16(c.A2 + 34, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        memory.WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        memory.WriteU16(c.A2 + 8, (ushort)c.V1);
                        memory.WriteU16(c.A2 + 44, (ushort)c.V0);
                        memory.WriteU16(c.A2 + 20, (ushort)c.A0);
                    }
                    // All three colour channels of the four corners drop by 6 per frame and the
                    // age rises by one. Starting from 0x80, after 17 frames the colour is 0x80 -
                    // 102 = 26.
                    c.V1 = memory.ReadU8(c.A2 + 40);
                    c.A0 = memory.ReadU8(c.A2 + 41);
                    c.V0 = memory.ReadU8(c.A2 + 19);
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    memory.WriteU8(c.A2 + 19, (byte)c.V0);
                    c.V0 = memory.ReadU8(c.A2 + 42);
                    c.A1 = memory.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    memory.WriteU8(c.A2 + 40, (byte)c.V1);
                    memory.WriteU8(c.A2 + 28, (byte)c.V1);
                    memory.WriteU8(c.A2 + 16, (byte)c.V1);
                    memory.WriteU8(c.A2 + 4, (byte)c.V1);
                    memory.WriteU8(c.A2 + 41, (byte)c.A0);
                    memory.WriteU8(c.A2 + 29, (byte)c.A0);
                    memory.WriteU8(c.A2 + 17, (byte)c.A0);
                    memory.WriteU8(c.A2 + 5, (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    c.A1 = (uint)((c.A1 < 17) ? 1 : 0);
                    memory.WriteU8(c.A2 + 42, (byte)c.V0);
                    memory.WriteU8(c.A2 + 30, (byte)c.V0);
                    memory.WriteU8(c.A2 + 18, (byte)c.V0);
                    // When the age reaches 17 the record is marked free again with 8, so the
                    // spawner can reuse it.
                    if (c.A1 != 0)
                    {
                        memory.WriteU8(c.A2 + 6, (byte)c.V0);
                    }
                    else
                    {
                        memory.WriteU8(c.A2 + 6, (byte)c.V0);
                        memory.WriteU16(c.A2 + 50, (ushort)c.A3);
                    }
                }
                c.A2 = memory.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        L_Return:
        c.RA = memory.ReadU32(c.SP + 72);
        c.S5 = memory.ReadU32(c.SP + 68);
        c.S4 = memory.ReadU32(c.SP + 64);
        c.S3 = memory.ReadU32(c.SP + 60);
        c.S2 = memory.ReadU32(c.SP + 56);
        c.S1 = memory.ReadU32(c.SP + 52);
        c.S0 = memory.ReadU32(c.SP + 48);
        c.SP = c.SP + 80;
        return;
        L_801A9884:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x5E0;
        c.RA = 0x801A9894;
        RLIB_InitializeEntity(c, m);
        // Bit 0x10000 is set and bit 0x8000000 is toggled in the flag word at +52. A zero duration
        // at +48 is replaced by 0x60.
        c.V1 = 0x10000;
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.A0 = memory.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0)
        {
            memory.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x60;
            memory.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        c.A0 = 4;
        c.V0 = 0x80040000;
        // The same allocator as above is called, here with A1=3. A result of -1 resets the state
        // at +44 to 0 and exits.
        c.V0 = memory.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 0x801A98D4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            memory.WriteU16(c.S0 + 44, (ushort)0);
            goto L_Exit;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        memory.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            memory.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            memory.WriteU32(c.S0 + 52, c.V0);
            // Every record in the claimed chain, including the head, is marked free with 8 until a
            // zero next pointer is read.
            c.V0 = 8;
            do
            {
                Interrupts.Poll(c, m);
                memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = memory.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The word at +124 points at a width byte and a height byte. They are stored at +128 and
        // +130, and the pointer is advanced by 2 so it then addresses the text.
        c.A0 = memory.ReadU32(c.S0 + 124);
        c.V0 = memory.ReadU8(c.A0);
        memory.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0 + 124);
        c.V1 = memory.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        memory.WriteU32(c.S0 + 124, c.V0);
        memory.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto L_Exit;
        L_801A9968:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        memory.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        memory.WriteU16(c.SP + 32, (ushort)0);
        memory.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130);
        c.A3 = 0;
        memory.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801A9998;
        SoTN_main.ClearImage(c, m);
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            c.A0 = 0x80;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.A2 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    // The first record is a sprite centred on the halfwords at +2 and +6. Its
                    // texture size comes from the width and height bytes, and it gets +14=0x1A1,
                    // +38=0x1FD and +50=8.
                    c.V0 = 3;
                    c.V0 = 6;
                    memory.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V0 = 0x10;
                    memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 128);
                    c.V1 = memory.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    memory.WriteU16(c.A1 + 8, (ushort)c.V1);
                    c.V0 = memory.ReadU16(c.S0 + 130);
                    c.V1 = memory.ReadU16(c.S0 + 6);
                    memory.WriteU8(c.A1 + 12, (byte)0);
                    memory.WriteU8(c.A1 + 13, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    memory.WriteU16(c.A1 + 10, (ushort)c.V1);
                    c.V0 = memory.ReadU8(c.S0 + 128);
                    memory.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V1 = memory.ReadU8(c.S0 + 130);
                    c.V0 = 0x1A1;
                    memory.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 0x1FD;
                    memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                    memory.WriteU8(c.A1 + 25, (byte)c.V1);
                    goto L_LabelQuadNext;
                }
                memory.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = memory.ReadU16(c.S0 + 128);
                c.V0 = memory.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                memory.WriteU16(c.A1 + 32, (ushort)c.V0);
                memory.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = memory.ReadU16(c.S0 + 128);
                c.V0 = memory.ReadU16(c.S0 + 2);
                memory.WriteU8(c.A1 + 40, (byte)0);
                memory.WriteU8(c.A1 + 28, (byte)0);
                memory.WriteU8(c.A1 + 16, (byte)0);
                memory.WriteU8(c.A1 + 4, (byte)0);
                memory.WriteU8(c.A1 + 41, (byte)0);
                memory.WriteU8(c.A1 + 29, (byte)0);
                memory.WriteU8(c.A1 + 17, (byte)0);
                memory.WriteU8(c.A1 + 5, (byte)0);
                memory.WriteU8(c.A1 + 42, (byte)0);
                memory.WriteU8(c.A1 + 30, (byte)0);
                memory.WriteU8(c.A1 + 18, (byte)0);
                memory.WriteU8(c.A1 + 6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                memory.WriteU16(c.A1 + 44, (ushort)c.V0);
                memory.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 1;
                // Record 1 becomes the top edge (y = +6 - h/2 - 4, lighting bytes 6–42). The
                // remaining records become the bottom edge (y = +6 + h/2 + 4, lighting bytes
                // 5–41).
                if (c.A2 == c.V0)
                {
                    c.V1 = memory.ReadU16(c.S0 + 130);
                    c.V0 = memory.ReadU16(c.S0 + 6);
                    memory.WriteU8(c.A1 + 42, (byte)c.A0);
                    memory.WriteU8(c.A1 + 30, (byte)c.A0);
                    memory.WriteU8(c.A1 + 18, (byte)c.A0);
                    memory.WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                }
                else
                {
                    c.V1 = memory.ReadU16(c.S0 + 130);
                    c.V0 = memory.ReadU16(c.S0 + 6);
                    memory.WriteU8(c.A1 + 41, (byte)c.A0);
                    memory.WriteU8(c.A1 + 29, (byte)c.A0);
                    memory.WriteU8(c.A1 + 17, (byte)c.A0);
                    memory.WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                memory.WriteU16(c.A1 + 46, (ushort)c.V0);
                memory.WriteU16(c.A1 + 34, (ushort)c.V0);
                memory.WriteU16(c.A1 + 22, (ushort)c.V0);
                memory.WriteU16(c.A1 + 10, (ushort)c.V0);
                // Each border record gets +38=0x1FC and +50=0x11.
                c.V0 = 0x1FC;
                memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 0x11;
                memory.WriteU16(c.A1 + 50, (ushort)c.V0);
                L_LabelQuadNext:
                c.A1 = memory.ReadU32(c.A1);
                if (c.A1 == 0)
                    break;
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L_StoreLabelState;
        L_801A9B44:
        c.V0 = memory.ReadU16(c.S0 + 128);
        c.V1 = memory.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long T134 = (int)(c.V0) * (long)(int)(c.V1);
        c.LO = (uint)T134;
        c.HI = (uint)(T134 >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = memory.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        // If the product is zero or negative, the clear loop is skipped and only the pen halfword
        // at SP+40 is reset.
        if ((int)c.V0 <= 0)
        {
            memory.WriteU16(c.SP + 40, (ushort)0);
        }
        else
        {
            memory.WriteU16(c.SP + 40, (ushort)0);
            while (true)
            {
                Interrupts.Poll(c, m);
                memory.WriteU8(c.S1, (byte)0);
                c.V0 = memory.ReadU16(c.S0 + 128);
                c.V1 = memory.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                long T135 = (int)(c.V0) * (long)(int)(c.V1);
                c.LO = (uint)T135;
                c.HI = (uint)(T135 >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        c.S3 = 1;
        while (true)
        {
            Interrupts.Poll(c, m);
            // In the text, byte 0 ends the string and byte 1 starts a new line. Any other byte
            // goes to RLIB_BlitChar.
            c.V0 = memory.ReadU8(c.A0);
            if (c.V0 == 0)
            {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3)
            {
                c.A1 = c.SP + 40;
            }
            else
            {
                c.A1 = c.SP + 40;
                // A new line sets the pen at SP+40 back to 0 and moves the output to buffer +
                // width × 8, which is 16 rows of width/2 bytes. Each code-1 byte jumps to that
                // same offset.
                c.V0 = memory.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                memory.WriteU16(c.SP + 40, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // The row pitch passed to RLIB_BlitChar is width/2 bytes, matching 4 bits per pixel.
            c.A3 = memory.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801A9BE4;
            RLIB_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // LoadTPage uploads the buffer to x=0, y=0x180 with the entity's width and height. The
        // handler then moves on through L_NextLabelState.
        c.A0 = c.S2;
        c.V0 = 0x180;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 128);
        c.A2 = 0;
        memory.WriteU32(c.SP + 20, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 130);
        c.A3 = 0;
        memory.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801A9C14;
        SoTN_main.LoadTPage(c, m);
        goto L_NextLabelState;
        L_801A9C1C:
        c.V0 = memory.ReadU16(c.S0 + 134);
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = memory.ReadU32(c.At + 0x6FEC);
        if (c.A1 == 0)
        {
            c.A2 = 0;
        }
        else
        {
            c.A2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The edge offset is d = (height+8) × frame / 8. For example, height 16 at frame 3
                // gives 24 × 3 / 8 = 9. The first record's lower y moves to its +10 plus d, and
                // the later records' upper y moves to their +34 minus d. Each pass fades by 16.
                if (c.A2 == 0)
                {
                    c.V0 = memory.ReadU16(c.S0 + 130);
                    c.V1 = memory.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long T137 = (int)(c.V0) * (long)(int)(c.V1);
                    c.LO = (uint)T137;
                    c.HI = (uint)(T137 >> 32);
                    c.V0 = c.LO;
                    // Adding 7 before the arithmetic shift makes a negative product round toward
                    // zero, as signed division by 8 does.
                    if ((int)c.V0 < 0)
                        c.V0 = c.V0 + 7;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = memory.ReadU16(c.A1 + 10);
                    c.A0 = memory.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    memory.WriteU16(c.A1 + 46, (ushort)c.V1);
                    memory.WriteU16(c.A1 + 34, (ushort)c.V1);
                    memory.WriteU8(c.A1 + 18, (byte)c.A0);
                    memory.WriteU8(c.A1 + 6, (byte)c.A0);
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S0 + 130);
                    c.V1 = memory.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    long T138 = (int)(c.V0) * (long)(int)(c.V1);
                    c.LO = (uint)T138;
                    c.HI = (uint)(T138 >> 32);
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0)
                        c.V0 = c.V0 + 7;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = memory.ReadU16(c.A1 + 34);
                    c.A0 = memory.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    memory.WriteU16(c.A1 + 22, (ushort)c.V1);
                    memory.WriteU16(c.A1 + 10, (ushort)c.V1);
                    memory.WriteU8(c.A1 + 41, (byte)c.A0);
                    memory.WriteU8(c.A1 + 29, (byte)c.A0);
                }
                c.A1 = memory.ReadU32(c.A1);
                if (c.A1 == 0)
                    break;
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // After 8 frames the opening step ends, the frame counter is reset, and the state
        // advances.
        c.V1 = memory.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0)
            goto L_Exit;
        L_NextLabelState:
        c.V0 = memory.ReadU16(c.S0 + 44);
        memory.WriteU16(c.S0 + 134, (ushort)0);
        c.V0 = c.V0 + 1;
        L_StoreLabelState:
        memory.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_Exit;
        L_801A9D20:
        c.V1 = memory.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        memory.WriteU16(c.At + 0x701E, (ushort)0);
        c.V0 = memory.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S0 + 134);
        c.V0 = memory.ReadU16(c.S0 + 48);
        // The entity is destroyed once the counter at +134 exceeds the duration at +48. With the
        // default of 0x60, that happens on the 97th frame of this state.
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A9D78;
            DestroyEntity_rlib(c, m);
        }
        L_Exit:
        c.RA = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
}
