/*
 * Per-frame handlers for entities. Each handler gets the entity's address in A0, works on emulated
 * registers in CpuContext and on emulated memory through PSMemory, and uses the halfword at entity
 * offset 44 as the step that decides what runs. Each handler moves SP down, stores RA and any S
 * registers it uses in that frame, and reloads them before returning, so values the caller keeps
 * in those registers survive the call. Calls to addresses held in memory go through
 * Dispatcher.Call, and loops call Interrupts.Poll once per pass. The message box handler builds
 * and animates a linked chain of records found through a shared table. The other handlers choose a
 * per-entity handler from a flag table, probe points around another entity through a routine
 * stored in memory, or spawn entities that follow the entity they point to.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo4 {
    /// <summary>
    /// With step 0, reads the parameter at +48, keeps a copy at +180, and tests its bit in a flag
    /// table: byte params&gt;&gt;3 at 0x80040000 - 16660, bit params&amp;7. For params 13 that is
    /// bit 5 of byte 1. If the bit is set, the entity is destroyed and no handler runs. Otherwise a
    /// halfword from the table at 0x80180000 + 1596, indexed by params, picks the handler address
    /// stored at +184 and the new +48 value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_8019F9C0_rbo4(CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP -= 24;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = mem.ReadU16(c.A2 + 44);
        // For a nonzero step, V0 becomes 1 below step 5 and later decides whether the flag may be
        // set; steps 5 and up go straight to the stored handler.
        if (c.V0 != 0)
        {
            c.V0 = (c.V0 < 5) ? 1u : 0;
        }
        else
        {
            c.V0 = (c.V0 < 5) ? 1u : 0;
            c.V0 = mem.ReadU16(c.A2 + 48);
            c.V1 = c.V0;
            c.A0 = c.V1 & 0xFFFF;
            c.V0 = c.A0 >> 3;
            // The original parameter is saved at +180 before +48 is overwritten below, because
            // steps after 0 use +180 to find the flag bit.
            mem.WriteU16(c.A2 + 180, (ushort)c.V1);
            c.At = 0x80040000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At - 16660);
            c.V1 = c.V1 & 7;
            // Shifting the byte right by params&7 and keeping bit 0 isolates this entity's flag.
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x8019FA1C;
                DestroyEntity_rbo4(c, m);
                goto L1;
            }
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // Table values below 128 choose the handler 0x801A0000 - 9148. Values of 128 and up
            // choose 0x801A0000 - 6568 and have 128 taken off, so 130 gives the second handler
            // with a value of 2.
            c.V1 = mem.ReadU16(c.At + 1596);
            c.V0 = (c.V1 < 128) ? 1u : 0;
            if (c.V0 != 0)
            {
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 9148;
                mem.WriteU32(c.A2 + 184, c.V0);
            }
            else
            {
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 6568;
                mem.WriteU32(c.A2 + 184, c.V0);
                c.V1 = c.V1 - 128;
            }
            // The remaining value is stored with 0x8000 added, so the 2 from the example becomes
            // 0x8002 at +48.
            c.V0 = 32768;
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A2 + 48, (ushort)c.V0);
            goto L0;
        }
        c.V1 = mem.ReadU16(c.A2 + 180);
        // Below step 5, a nonzero byte at +72 sets this entity's flag bit from +180 and moves the
        // step to 5. Step 0 of any entity with the same parameter then destroys it; the handler at
        // +184 still runs on this frame.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.A2 + 72);
            if (c.V0 == 0)
            {
                c.A1 = c.V1 >> 3;
            }
            else
            {
                c.A1 = c.V1 >> 3;
                c.A0 = c.V1 & 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16660);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16660, (byte)c.V1);
                mem.WriteU16(c.A2 + 44, (ushort)c.V0);
            }
        }
        L0:
        c.V0 = mem.ReadU32(c.A2 + 184);
        c.A0 = c.A2;
        c.RA = 0x8019FACC;
        Dispatcher.Call(c, m, c.V0);
        L1:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Runs a five-step sequence chosen by the step at +44; steps 5 and up do nothing. Steps are
    /// picked through a jump table at 0x80190000 + 29972 indexed by step*4, and an entry matching
    /// none of the five known addresses is called directly. Fields used: +48 frame limit, +100
    /// table index, +124 byte-string pointer, +128 width, +130 height, +134 frame counter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RBO4_EntityMessageBox(CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP -= 80;
        mem.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 60, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 29972);
            switch (c.V0)
            {
                case 2149186340u: goto L0;
                case 2149186568u: goto L1;
                case 2149187044u: goto L3;
                case 2149187260u: goto L4;
                case 2149187520u: goto L7;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L0:
            c.A0 = 0x8018046C;
            c.RA = 0x8019FB34;
            RBO4_InitializeEntity(c, m);
            c.V1 = 65536;
            // Sets bit 16 of the flags word at +52 and flips bit 27. A +48 of zero is replaced by
            // 96, which step 4 uses as its frame limit.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.A0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0)
            {
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 96;
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            // Calls the routine whose address is stored at 0x80040000 - 14408 with 4 and 3, and
            // treats its result as a signed 16-bit index. A result of -1 writes 0 to the step, so
            // step 0 runs again on the next frame.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 0x8019FB74;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44, (ushort)0);
                goto L8;
            }
            // The shifts and adds form index*52, computed as (3i*4+i)*4, which is the size of one
            // entry in the table at 0x80086FEC. Index 2 gives 0x80086FEC + 104; the index is kept
            // at +100 for later steps.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80086FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            // The entry's first word links to the next record; every record in the chain, the
            // entry included, gets 8 in its halfword at +50.
            if (c.A1 == 0)
            {
                mem.WriteU32(c.S0 + 52, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 8;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // The first two bytes at the string pointer +124 become the width (+128) and the
            // height (+130), and the pointer moves past them.
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124);
            c.V1 = mem.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 124, c.V0);
            mem.WriteU16(c.S0 + 130, (ushort)c.V1);
            goto L8;
            L1:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            mem.WriteU16(c.SP + 34, (ushort)c.V0);
            c.V0 = 64;
            mem.WriteU16(c.SP + 32, (ushort)0);
            mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU16(c.SP + 38, (ushort)c.V0);
            c.RA = 0x8019FC38;
            SoTN_main.ClearImage(c, m);
            // Walks the chain for the entry at +100 again, with A2 counting records from 0. The
            // records are laid out around the entity's position at +2 and +6, using width w (+128)
            // and height h (+130).
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80086FEC;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0)
            {
                c.A2 = 0;
            }
            else
            {
                c.A2 = 0;
                c.A0 = 128;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Record 0 gets a w by h box with its corner at (x - w/2, y - h/2), w and h
                    // stored as bytes at +24/+25, and fixed values 6, 16, 0, 128, 417, 509 and 8
                    // in other fields. For x 128, y 100, w 64 and h 32, the corner is (96, 84).
                    if (c.A2 != 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = 6;
                        mem.WriteU8(c.A1 + 7, (byte)c.V0);
                        c.V0 = 16;
                        mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 128);
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 130);
                        c.V1 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU8(c.A1 + 12, (byte)0);
                        mem.WriteU8(c.A1 + 13, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 128);
                        mem.WriteU8(c.A1 + 24, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 130);
                        c.V0 = 417;
                        mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                        c.V0 = 509;
                        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 25, (byte)c.V1);
                        goto L2;
                    }
                    // Records after the first get four coordinate pairs spaced 12 bytes apart: x
                    // at +8, +20, +32, +44 and y at +10, +22, +34, +46. The x values span x - w/2
                    // - 4 to x + w/2 + 4, which is 92 to 164 in the example, and the bytes at
                    // +4..+6, +16..+18, +28..+30 and +40..+42 are cleared first.
                    mem.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 128);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    mem.WriteU8(c.A1 + 40, (byte)0);
                    mem.WriteU8(c.A1 + 28, (byte)0);
                    mem.WriteU8(c.A1 + 16, (byte)0);
                    mem.WriteU8(c.A1 + 4, (byte)0);
                    mem.WriteU8(c.A1 + 41, (byte)0);
                    mem.WriteU8(c.A1 + 29, (byte)0);
                    mem.WriteU8(c.A1 + 17, (byte)0);
                    mem.WriteU8(c.A1 + 5, (byte)0);
                    mem.WriteU8(c.A1 + 42, (byte)0);
                    mem.WriteU8(c.A1 + 30, (byte)0);
                    mem.WriteU8(c.A1 + 18, (byte)0);
                    mem.WriteU8(c.A1 + 6, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                    mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                    c.V0 = 1;
                    // Record 1 sits at y - h/2 - 4 (80 in the example) and has the third byte of
                    // each group set to 128. Records 2 and later sit at y + h/2 + 4 (120) and have
                    // the second byte set instead.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU8(c.A1 + 42, (byte)c.A0);
                        mem.WriteU8(c.A1 + 30, (byte)c.A0);
                        mem.WriteU8(c.A1 + 18, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU8(c.A1 + 41, (byte)c.A0);
                        mem.WriteU8(c.A1 + 29, (byte)c.A0);
                        mem.WriteU8(c.A1 + 17, (byte)c.A0);
                        mem.WriteU8(c.A1 + 5, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                    }
                    mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                    c.V0 = 508;
                    mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 17;
                    mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                    L2:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // Step 1 finishes in one frame and moves on to step 2.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            goto L6;
            L3:
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            {
                long product = (int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40, (ushort)0);
            }
            else
            {
                mem.WriteU16(c.SP + 40, (ushort)0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)0);
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 >> 1;
                    {
                        long product = (int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.A2 = c.A2 + 1;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1;
                }
                c.S1 = c.S1 + 1;
                c.S1 = c.S2;
            }
            // Reads the byte string at +124 until a 0 byte. A 1 byte is skipped, resets the column
            // cursor at SP+40, and moves the row base S1 to w*8 bytes past the previous line's
            // base, which is 16 rows of w/2 bytes. Any other byte goes to the routine at
            // 0x8019EC40 with the string pointer, the cursor address, the row base and the row
            // width, and that routine's return value becomes the next string pointer.
            c.S3 = 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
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
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.A0 = c.A0 + 1;
                    mem.WriteU16(c.SP + 40, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x8019FE84;
                Dispatcher.Call(c, m, 0x8019EC40);
                c.A0 = c.V0;
            }
            // Passes the buffer to LoadTPage with A1 to A3 zero and with 384, w and h on the
            // stack, the same y of 384 that step 1 cleared. The step then advances and the counter
            // at +134 is reset.
            c.A0 = c.S2;
            c.V0 = 384;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.A2 = 0;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x8019FEB4;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            L4:
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            // 0x80080000 + 28652 is the same table at 0x80086FEC, so this walks the chain for the
            // index at +100 again.
            c.A1 = mem.ReadU32(c.At + 28652);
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
                    // Record 0 sets its y at +34 and +46 to its y at +10 plus the offset, and
                    // lowers byte +18 by 16, copying it to +6. Later records set their y at +10
                    // and +22 to their y at +34 minus the offset, and lower byte +41 by 16,
                    // copying it to +29.
                    if (c.A2 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130);
                        c.V1 = mem.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8;
                        {
                            long product = (int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10);
                        c.A0 = mem.ReadU8(c.A1 + 18);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16;
                        mem.WriteU16(c.A1 + 46, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 34, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 18, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6, (byte)c.A0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130);
                        c.V1 = mem.ReadU16(c.S0 + 134);
                        c.V0 = c.V0 + 8;
                        {
                            long product = (int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34);
                        c.A0 = mem.ReadU8(c.A1 + 41);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16;
                        mem.WriteU16(c.A1 + 22, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 41, (byte)c.A0);
                        mem.WriteU8(c.A1 + 29, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1;
                }
                c.A2 = c.A2 + 1;
            }
            // After 8 frames the records have moved by the full h + 8 and the step advances; until
            // then the handler returns and repeats this step next frame.
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = 8;
            if (c.V1 != c.V0)
            {
                goto L8;
            }
            L5:
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 134, (ushort)0);
            c.V0 = c.V0 + 1;
            L6:
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L8;
            L7:
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = (c.V0 < c.V1) ? 1u : 0;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A0018;
                DestroyEntity_rbo4(c, m);
            }
        }
        L8:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
        return;
    }

    /// <summary>
    /// Tests a list of (dx, dy) halfword pairs, ended by the value 255, around the entity whose
    /// pointer is stored at 0x80070000 - 15432. It returns in V0 one bit per pair, with the first
    /// pair in the highest bit; only the low eight bits are returned. A nonzero low byte of A1 adds
    /// dx to that entity's x, a zero one subtracts it, and dy is always added to its y.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RBO4_CheckColliderOffsets(CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP -= 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 255;
        mem.WriteU32(c.SP + 84, c.RA);
        // Starts at the terminator test, so an empty list returns 0 without any probe.
        goto L2;
        L0:
        Interrupts.Poll(c, m);
        // Each pair first shifts the result left by one, making room for this pair's bit.
        if (c.V0 == 0)
        {
            c.S1 = c.S1 << 1;
        }
        else
        {
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 2);
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 - c.V1;
        L1:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.A2 = c.SP + 16;
        c.A1 = mem.ReadU16(c.V0 + 6);
        c.V0 = mem.ReadU16(c.S0);
        c.A3 = 0;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A00DC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.S0 = c.S0 + 2;
        }
        else
        {
            c.S0 = c.S0 + 2;
            c.S1 = c.S1 | 1;
        }
        c.V0 = 255;
        L2:
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        c.A0 = mem.ReadU16(c.S0);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 255;
            goto L0;
        }
        c.V0 = c.S2 & 255;
        c.V0 = c.S1 & 255;
        c.RA = mem.ReadU32(c.SP + 84);
        c.S2 = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
    }

    /// <summary>
    /// Step 0 initializes the entity and saves the halfword at +38 of the entity pointed to by +128
    /// into +140, then falls into the step 1 work, which runs on every later frame. Other steps do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RBO4_EntityUnkId13(CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 0x8018049C;
        c.RA = 0x801A016C;
        RBO4_InitializeEntity(c, m);
        c.V0 = mem.ReadU32(c.S0 + 128);
        c.V0 = mem.ReadU16(c.V0 + 38);
        mem.WriteU16(c.S0 + 140, (ushort)c.V0);
        L0:
        c.V0 = mem.ReadU8(c.S0 + 124);
        c.V1 = c.V0 + 1;
        c.V0 = (c.V0 < 5) ? 1u : 0;
        if (c.V0 != 0)
        {
            mem.WriteU8(c.S0 + 124, (byte)c.V1);
        }
        else
        {
            mem.WriteU8(c.S0 + 124, (byte)c.V1);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A01A8;
            RBO4_AllocEntity(c, m);
            c.S1 = c.V0;
            // A zero result spawns nothing that frame, but the timer still resets.
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801A01C0;
                // The new entity is set up from this one through CreateEntityFromEntity, then
                // given 2 at +38, the address 0x801A0000 - 6984 at +40, and this entity's +48
                // value.
                RBO4_CreateEntityFromEntity(c, m);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = c.V0 - 6984;
                mem.WriteU32(c.S1 + 40, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
            }
            mem.WriteU8(c.S0 + 124, (byte)0);
        }
        // Copies the position at +2 and +6 from the entity at +128 every frame. The entity
        // destroys itself once that entity's +38 no longer matches the value saved at step 0.
        c.V0 = mem.ReadU32(c.S0 + 128);
        c.V1 = mem.ReadU32(c.S0 + 128);
        c.V0 = mem.ReadU16(c.V0 + 2);
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 6);
        c.V1 = mem.ReadU32(c.S0 + 128);
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.V1 + 38);
        c.V0 = mem.ReadU16(c.S0 + 140);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A0220;
            DestroyEntity_rbo4(c, m);
        }
        L1:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
