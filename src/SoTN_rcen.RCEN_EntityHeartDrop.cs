/*
 * Updates three kinds of game entities and tests a list of point offsets, all by working on the
 * register fields of a CpuContext and a PSMemory image. Each routine lowers SP to make room for a
 * stack frame, saves RA and any S registers it uses in that frame, and restores them at its shared
 * exit. The entity address arrives in A0. Arguments to other routines go in A0–A3 with RA set just
 * before the call, and results come back in V0; indirect calls go through Dispatcher.Call with a
 * target address. The three entity routines branch on the 16-bit step value at offset 0x2C, and
 * every loop calls Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Runs one update of the entity at A0. On step 0 it derives an id from the u16 at +0x30. If
    /// that id's bit is already set in the bit array at 0x80040000 - 0x4114, it destroys the
    /// entity; otherwise it picks one of two handler addresses. On steps 1–4 it sets the bit and
    /// moves to step 5 once the byte at +0x48 is nonzero. Every path that does not destroy the
    /// entity ends by calling the handler stored at +0xB8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityHeartDrop(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x18;
        // A2 keeps the entity address for the whole routine, because A0 is reused for the id and
        // as the argument register.
        c.A2 = c.A0;
        memory.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = memory.ReadU16(c.A2 + 0x2C);
        if (c.V0 != 0)
        {
            // For nonzero steps, V0 becomes 1 only for steps 1 to 4; that flag is tested after the
            // shared read of +0xB4.
            c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
            c.V0 = memory.ReadU16(c.A2 + 0x30);
            // The id is the u16 at +0x30 plus 0x258, and it is stored at +0xB4 so later steps find
            // the same bit; for example, +0x30 = 3 gives id 0x25B (603).
            c.A0 = c.V0 + 0x258;
            c.V0 = c.A0;
            memory.WriteU16(c.A2 + 0xB4, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFF;
            // The byte index is id >> 3 and the bit index is id & 7; for 603 that is byte 75, bit
            // 3.
            c.V0 = c.V0 >> 3;
            c.At = 0x80040000;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU8(c.At - 0x4114);
            c.V1 = c.A0 & 7;
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - 0x258;
            }
            else
            {
                c.A0 = c.A0 - 0x258;
                c.A0 = c.A2;
                c.RA = 0x801A7080;
                // A set bit means this id was already recorded, so the entity is removed and the
                // handler call is skipped.
                DestroyEntity_rcen(c, m);
                goto L1;
            }
            // A0 again holds the original +0x30 value, and its low 16 bits index a table of 16-bit
            // entries at 0x80180000 + 0x68C, hence the doubling.
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU16(c.At + 0x68C);
            // Entries below 0x80 select the handler at 0x801A52A4 and are kept as is; larger
            // entries select 0x801A5CB8 and lose 0x80, so 0x83 becomes 3.
            c.V0 = (uint)((c.A0 < 0x80) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x52A4;
                memory.WriteU32(c.A2 + 0xB8, (uint)(c.V0));
            }
            else
            {
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x5CB8;
                memory.WriteU32(c.A2 + 0xB8, (uint)(c.V0));
                c.A0 = c.A0 - 0x80;
            }
            // +0x30 is rewritten as the reduced entry plus 0x8000, giving 0x8003 for the 0x83
            // example.
            c.V0 = 0x8000;
            c.V0 = c.A0 + c.V0;
            memory.WriteU16(c.A2 + 0x30, (ushort)(c.V0));
            goto L0;
        }
        // Reads the id stored at step 0; for steps 5 and above, V0 is 0 here, so the bit is left
        // alone.
        c.A0 = memory.ReadU16(c.A2 + 0xB4);
        if (c.V0 != 0)
        {
            // Only when the byte at +0x48 is nonzero does the entity record its id bit and switch
            // to step 5, which keeps this branch from running again.
            c.V0 = memory.ReadU8(c.A2 + 0x48);
            if (c.V0 == 0)
            {
                c.A1 = c.A0 >> 3;
            }
            else
            {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = memory.ReadU8(c.At - 0x4114);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                memory.WriteU8(c.At - 0x4114, (byte)(c.V1));
                memory.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
            }
        }
        L0:
        c.V0 = memory.ReadU32(c.A2 + 0xB8);
        c.A0 = c.A2;
        c.RA = 0x801A7138; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L1:
        c.RA = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Lets PreHook run first for this routine; when it returns false, the implementation is
    /// skipped entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityMessageBox(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Translation.ScriptFunctions_rcen.RCEN_EntityMessageBox, c, m))
            return;

        RCEN_EntityMessageBox_Impl(c, m);
    }

    /// <summary>
    /// Runs one step of the entity at A0 for step values below 5, chosen through a table of
    /// addresses that lead to five blocks. The blocks are: setup that picks a table slot and reads
    /// two size bytes, layout of the slot's linked nodes, filling and uploading a buffer from a
    /// byte string, an eight-call edge animation, and a countdown that destroys the entity. Steps 5
    /// and above exit at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityMessageBox_Impl(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x50;
        memory.WriteU32(c.SP + 0x38, c.S0);
        // S0 holds the entity for the whole routine; it and S1–S3 are saved first because they are
        // callee-saved.
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x48, c.RA);
        memory.WriteU32(c.SP + 0x44, c.S3);
        memory.WriteU32(c.SP + 0x40, c.S2);
        memory.WriteU32(c.SP + 0x3C, c.S1);
        c.V1 = memory.ReadU16(c.S0 + 0x2C);
        c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            // The table at 0x801A0000 - 0x5DA4 holds one 32-bit address per step. The five known
            // addresses jump to local blocks; any other address is called through Dispatcher.Call,
            // and the method returns straight after.
            c.V0 = memory.ReadU32(c.At - 0x5DA4);
            switch (c.V0)
            {
                case 0x801A7190: goto L0;
                case 0x801A7274: goto L1;
                case 0x801A7450: goto L3;
                case 0x801A7528: goto L4;
                case 0x801A762C: goto L7;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            L0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x504;
            c.RA = 0x801A71A0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A4594);
            c.V1 = 0x10000;
            c.V0 = memory.ReadU32(c.S0 + 0x34);
            c.A0 = memory.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000;
            c.V0 = (uint)c.V0 ^ c.V1;
            // A zero duration at +0x30 defaults to 0x60, which the countdown block later compares
            // against +0x86.
            if (c.A0 != 0)
            {
                memory.WriteU32(c.S0 + 0x34, (uint)(c.V0));
            }
            else
            {
                memory.WriteU32(c.S0 + 0x34, (uint)(c.V0));
                c.V0 = 0x60;
                memory.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
            }
            c.A0 = 4;
            c.V0 = 0x80040000;
            // Calls the routine whose address is stored at 0x80040000 - 0x3848, with A0 = 4 and A1
            // = 3. Its result, truncated to a signed 16-bit value, is a slot index; -1 writes 0 to
            // the step and exits.
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x801A71E0; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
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
                memory.WriteU16(c.S0 + 0x2C, (ushort)0);
                goto L8;
            }
            // The shifts and adds compute index * 0x34, since ((3i << 2) + i) << 2 = 52i; index 2
            // gives 0x68, so the slot address is 0x80086FEC + 0x68.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = memory.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            // The slot index is kept at +0x64 so that later blocks rebuild the same slot address.
            memory.WriteU32(c.S0 + 0x64, (uint)(c.A0));
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0)
            {
                memory.WriteU32(c.S0 + 0x34, (uint)(c.V0));
            }
            else
            {
                memory.WriteU32(c.S0 + 0x34, (uint)(c.V0));
                c.V0 = 8;
                // Walks the chain starting at the slot address itself, following the word at +0 of
                // each node until it reads zero, and writes 8 to each node's +0x32.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    c.A1 = memory.ReadU32(c.A1 + 0x0);
                } while (c.A1 != 0);
            }
            // The word at +0x7C points to a byte string whose first two bytes are copied to +0x80
            // and +0x82. The pointer is moved past them so the text block starts at the next byte.
            c.A0 = memory.ReadU32(c.S0 + 0x7C);
            c.V0 = memory.ReadU8(c.A0 + 0x0);
            memory.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = memory.ReadU32(c.S0 + 0x7C);
            c.V1 = memory.ReadU8(c.A0 + 0x1);
            c.V0 = c.V0 + 0x2;
            memory.WriteU32(c.S0 + 0x7C, (uint)(c.V0));
            memory.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
            goto L8;
            L1:
            c.A0 = c.SP + 0x20;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 0x180;
            memory.WriteU16(c.SP + 0x22, (ushort)(c.V0));
            c.V0 = 0x40;
            memory.WriteU16(c.SP + 0x20, (ushort)0);
            memory.WriteU16(c.SP + 0x24, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            memory.WriteU16(c.SP + 0x26, (ushort)(c.V0));
            c.RA = 0x801A72A4; SoTN_main.ClearImage(c, m);
            c.V1 = memory.ReadU32(c.S0 + 0x64);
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
                // Node 0 of the chain gets one layout; every later node gets a second layout, in
                // which node 1 and nodes 2 onward differ only in which bytes get 0x80 and which
                // vertical edge they use.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 != 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = 6;
                        // Node 0 is centred on the entity: +0x8 = X - (+0x80)/2 and +0xA = Y -
                        // (+0x82)/2, with X and Y the u16s at +0x2 and +0x6; for example, X 128
                        // with +0x80 = 64 gives 96.
                        memory.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                        c.V0 = 0x10;
                        memory.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
                        c.V0 = memory.ReadU16(c.S0 + 0x80);
                        c.V1 = memory.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.A1 + 0x8, (ushort)(c.V1));
                        c.V0 = memory.ReadU16(c.S0 + 0x82);
                        c.V1 = memory.ReadU16(c.S0 + 0x6);
                        memory.WriteU8(c.A1 + 0xC, (byte)(0));
                        memory.WriteU8(c.A1 + 0xD, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        memory.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                        c.V0 = memory.ReadU8(c.S0 + 0x80);
                        memory.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                        c.V1 = memory.ReadU8(c.S0 + 0x82);
                        c.V0 = 0x1A1;
                        memory.WriteU16(c.A1 + 0xE, (ushort)(c.V0));
                        c.V0 = 0x1FD;
                        memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                        c.V0 = 8;
                        memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                        memory.WriteU8(c.A1 + 0x19, (byte)(c.V1));
                        goto L2;
                    }
                    // Later nodes get a left edge at X - (+0x80)/2 - 4 and a right edge at X +
                    // (+0x80)/2 + 4 (92 and 164 in the example above), after twelve bytes are
                    // cleared.
                    memory.WriteU8(c.A1 + 0x7, (byte)(c.V0));
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = memory.ReadU16(c.S0 + 0x2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4;
                    memory.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
                    memory.WriteU16(c.A1 + 0x8, (ushort)(c.V0));
                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                    c.V0 = memory.ReadU16(c.S0 + 0x2);
                    memory.WriteU8(c.A1 + 0x28, (byte)(0));
                    memory.WriteU8(c.A1 + 0x1C, (byte)(0));
                    memory.WriteU8(c.A1 + 0x10, (byte)(0));
                    memory.WriteU8(c.A1 + 0x4, (byte)(0));
                    memory.WriteU8(c.A1 + 0x29, (byte)(0));
                    memory.WriteU8(c.A1 + 0x1D, (byte)(0));
                    memory.WriteU8(c.A1 + 0x11, (byte)(0));
                    memory.WriteU8(c.A1 + 0x5, (byte)(0));
                    memory.WriteU8(c.A1 + 0x2A, (byte)(0));
                    memory.WriteU8(c.A1 + 0x1E, (byte)(0));
                    memory.WriteU8(c.A1 + 0x12, (byte)(0));
                    memory.WriteU8(c.A1 + 0x6, (byte)(0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4;
                    memory.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                    memory.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
                    c.V0 = 0x1;
                    // Node 1 sits at Y - (+0x82)/2 - 4 with 0x80 in +0x6, +0x12, +0x1E and +0x2A.
                    // Nodes 2 onward sit at Y + (+0x82)/2 + 4 with 0x80 in +0x5, +0x11, +0x1D and
                    // +0x29.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = memory.ReadU16(c.S0 + 0x82);
                        c.V0 = memory.ReadU16(c.S0 + 0x6);
                        memory.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4;
                    }
                    else
                    {
                        c.V1 = memory.ReadU16(c.S0 + 0x82);
                        c.V0 = memory.ReadU16(c.S0 + 0x6);
                        memory.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x11, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4;
                    }
                    // All four vertical fields take the same value, so each such node starts with
                    // zero height; the animation block later spreads them apart.
                    memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
                    memory.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
                    memory.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                    memory.WriteU16(c.A1 + 0xA, (ushort)(c.V0));
                    c.V0 = 0x1FC;
                    memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x11;
                    memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
                    L2:
                    c.A1 = memory.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 0x1;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto L6;
            L3:
            c.V0 = memory.ReadU16(c.S0 + 0x80);
            c.V1 = memory.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 1;
            c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
            c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32));
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 0x101C;
            c.S1 = c.S2;
            c.A0 = memory.ReadU32(c.S0 + 0x7C);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                // The u16 at SP+0x28 is a cursor passed by address to the text routine and reset
                // at each line break.
                memory.WriteU16(c.SP + 0x28, (ushort)0);
            }
            else
            {
                memory.WriteU16(c.SP + 0x28, (ushort)0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    memory.WriteU8(c.S1 + 0x0, (byte)0);
                    c.V0 = memory.ReadU16(c.S0 + 0x80);
                    c.V1 = memory.ReadU16(c.S0 + 0x82);
                    c.V0 = c.V0 >> 1;
                    c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
                    c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32));
                    c.A2 = c.A2 + 0x1;
                    c.V0 = c.LO;
                    c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 0x1;
                }
                c.S1 = c.S1 + 0x1;
                c.S1 = c.S2;
            }
            c.S3 = 1;
            // Reads the string until a zero byte. Byte 1 resets the cursor and sets the
            // destination to buffer start + (+0x80) * 8, that is 16 rows of +0x80/2 bytes,
            // measured from the buffer start. Other bytes go to 0x801A62A0 with A1 = cursor
            // address, A2 = destination and A3 = row width in bytes, and its V0 becomes the next
            // string position.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU8(c.A0 + 0x0);
                if (c.V0 == 0)
                {
                    c.A1 = 0;
                    break;
                }
                c.A1 = 0;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x28;
                }
                else
                {
                    c.A1 = c.SP + 0x28;
                    c.V0 = memory.ReadU16(c.S0 + 0x80);
                    c.A0 = c.A0 + 0x1;
                    memory.WriteU16(c.SP + 0x28, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = memory.ReadU16(c.S0 + 0x80);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801A74F0; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A62A0);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage to x 0, y 0x180, width +0x80 and height +0x82, the
            // area cleared earlier, then advances the step through L5.
            c.A0 = c.S2;
            c.V0 = 0x180;
            memory.WriteU32(c.SP + 0x10, (uint)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 0x80);
            c.A2 = 0;
            memory.WriteU32(c.SP + 0x14, (uint)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            memory.WriteU32(c.SP + 0x18, (uint)(c.V0));
            c.RA = 0x801A7520; SoTN_main.LoadTPage(c, m);
            goto L5;
            L4:
            c.V0 = memory.ReadU16(c.S0 + 0x86);
            c.V1 = memory.ReadU32(c.S0 + 0x64);
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            // This walk starts at the word stored in the slot rather than at the slot address, so
            // its node 0 is the node the earlier walks called node 1.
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
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0)
                    {
                        // Node 0 opens downward: its lower edge (+0x22, +0x2E) becomes +0xA +
                        // ((+0x82) + 8) * count / 8 and its bytes at +0x6/+0x12 drop by 0x10. With
                        // +0x82 = 16 and count 3 the offset is 9. At count 8 the edge reaches Y +
                        // (+0x82)/2 + 4 and 0x80 falls to 0.
                        c.V0 = memory.ReadU16(c.S0 + 0x82);
                        c.V1 = memory.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 0x8;
                        c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
                        c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32));
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            // Adding 7 before the arithmetic shift makes negative products round
                            // toward zero, as a signed division by 8 would.
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = memory.ReadU16(c.A1 + 0xA);
                        c.A0 = memory.ReadU8(c.A1 + 0x12);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10;
                        memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V1));
                        memory.WriteU16(c.A1 + 0x22, (ushort)(c.V1));
                        memory.WriteU8(c.A1 + 0x12, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x6, (byte)(c.A0));
                    }
                    else
                    {
                        // Other nodes open upward by the same offset: their upper edge (+0xA,
                        // +0x16) moves up from +0x22, and their bytes at +0x1D/+0x29 drop by 0x10.
                        c.V0 = memory.ReadU16(c.S0 + 0x82);
                        c.V1 = memory.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 0x8;
                        c.LO = unchecked((uint)((int)c.V0 * (int)c.V1));
                        c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32));
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = memory.ReadU16(c.A1 + 0x22);
                        c.A0 = memory.ReadU8(c.A1 + 0x29);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10;
                        memory.WriteU16(c.A1 + 0x16, (ushort)(c.V1));
                        memory.WriteU16(c.A1 + 0xA, (ushort)(c.V1));
                        memory.WriteU8(c.A1 + 0x29, (byte)(c.A0));
                        memory.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
                    }
                    c.A1 = memory.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 0x1;
                }
                c.A2 = c.A2 + 0x1;
            }
            c.V1 = memory.ReadU16(c.S0 + 0x86);
            c.V0 = 0x8;
            if (c.V1 != c.V0)
            {
                goto L8;
            }
            L5:
            c.V0 = memory.ReadU16(c.S0 + 0x2C);
            memory.WriteU16(c.S0 + 0x86, (ushort)0);
            c.V0 = c.V0 + 0x1;
            L6:
            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto L8;
            L7:
            c.V1 = memory.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            memory.WriteU16(c.At + 0x701E, (ushort)0);
            c.V0 = memory.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 0x1;
            memory.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V1 = memory.ReadU16(c.S0 + 0x86);
            c.V0 = memory.ReadU16(c.S0 + 0x30);
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A7684; DestroyEntity_rcen(c, m);
            }
        }
        L8:
        c.RA = memory.ReadU32(c.SP + 0x48);
        c.S3 = memory.ReadU32(c.SP + 0x44);
        c.S2 = memory.ReadU32(c.SP + 0x40);
        c.S1 = memory.ReadU32(c.SP + 0x3C);
        c.S0 = memory.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x50;
    }

    /// <summary>
    /// Tests a list of 16-bit x/y offset pairs at A0, ended by 0x00FF, against the base point in
    /// the object addressed by the word at 0x80070000 - 0x3C48. Each point goes to the routine
    /// whose address is stored at 0x80040000 - 0x3844. Bit 0 of that routine's first output word is
    /// shifted into a mask returned in V0, with the earliest pair in the highest bit. Set, clear,
    /// set gives 0b101 = 5, and only the last eight pairs fit in the returned byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CheckColliderOffsets(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x58;
        memory.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x4C, c.S1);
        c.S1 = 0;
        memory.WriteU32(c.SP + 0x50, c.S2);
        c.S2 = c.A1;
        c.V0 = 0xFF;
        memory.WriteU32(c.SP + 0x54, c.RA);
        goto L2;
        L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        if (c.V0 == 0)
        {
            // The shift comes before the test, so each pair's bit lands in bit 0.
            c.S1 = c.S1 << 1;
        }
        else
        {
            c.S1 = c.S1 << 1;
            // A nonzero low byte of A1 adds the x offset to the base x at +0x2; otherwise the
            // offset is subtracted. Both x and y are truncated to signed 16 bits before the call.
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU32(c.V0 - 0x3C48);
            c.V0 = memory.ReadU16(c.V0 + 0x2);
            c.S0 = c.S0 + 0x2;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 0x3C48);
        c.V1 = memory.ReadU16(c.S0 + 0x0);
        c.V0 = memory.ReadU16(c.V0 + 0x2);
        c.S0 = c.S0 + 0x2;
        c.V0 = c.V0 - c.V1;
        L1:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 0x3C48);
        // A2 points to an output area at SP+0x10 in this frame, and A3 is 0.
        c.A2 = c.SP + 0x10;
        c.A1 = memory.ReadU16(c.V0 + 0x6);
        c.V0 = memory.ReadU16(c.S0 + 0x0);
        c.A3 = 0;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3844);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A7748; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.S0 = c.S0 + 0x2;
        }
        else
        {
            c.S0 = c.S0 + 0x2;
            c.S1 = c.S1 | 0x1;
        }
        c.V0 = 0xFF;
        L2:
        c.V1 = unchecked((uint)(short)memory.ReadU16(c.S0 + 0x0));
        c.A0 = memory.ReadU16(c.S0 + 0x0);
        if (c.V1 != c.V0)
        {
            c.V0 = c.S2 & 0xFF;
            goto L0;
        }
        c.V0 = c.S2 & 0xFF;
        c.V0 = c.S1 & 0xFF;
        c.RA = memory.ReadU32(c.SP + 0x54);
        c.S2 = memory.ReadU32(c.SP + 0x50);
        c.S1 = memory.ReadU32(c.SP + 0x4C);
        c.S0 = memory.ReadU32(c.SP + 0x48);
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// Follows the entity addressed by its word at +0x80, called the source here. Step 0 calls
    /// 0x801A4594 and saves the source's u16 at +0x26 in +0x8C. Steps 0 and 1 then copy the
    /// source's +0x2 and +0x6, periodically spawn a new entity, and destroy this one once the
    /// source's +0x26 differs from the saved value. Other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityUnkId13(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x20;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x18, c.RA);
        memory.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = memory.ReadU16(c.S0 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 != c.V0) goto L1;
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x534;
        c.RA = 0x801A77D8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A4594);
        c.V0 = memory.ReadU32(c.S0 + 0x80);
        c.V0 = memory.ReadU16(c.V0 + 0x26);
        memory.WriteU16(c.S0 + 0x8C, (ushort)(c.V0));
        L0:
        c.V0 = memory.ReadU8(c.S0 + 0x7C);
        c.V1 = c.V0 + 0x1;
        c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
        if (c.V0 != 0)
        {
            memory.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
        }
        else
        {
            memory.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            // RCEN_AllocEntity gets two addresses 0x1780 apart in A0 and A1, and a zero V0 skips
            // the setup of the new entity.
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801A7814; RCEN_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                // The new entity is set up from this one with A0 = 2, then given 2 at +0x26, the
                // address 0x801A5B18 at +0x28 and this entity's +0x30 value.
                c.RA = 0x801A782C; RCEN_CreateEntityFromEntity(c, m);
                c.V0 = 0x2;
                memory.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801A0000;
                c.V0 = c.V0 + 0x5B18;
                memory.WriteU32(c.S1 + 0x28, (uint)(c.V0));
                c.V0 = memory.ReadU16(c.S0 + 0x30);
                memory.WriteU16(c.S1 + 0x30, (ushort)(c.V0));
            }
            memory.WriteU8(c.S0 + 0x7C, (byte)0);
        }
        c.V0 = memory.ReadU32(c.S0 + 0x80);
        c.V1 = memory.ReadU32(c.S0 + 0x80);
        // Copies the source's u16s at +0x2 and +0x6 into this entity on every call that reaches
        // here.
        c.V0 = memory.ReadU16(c.V0 + 0x2);
        memory.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.V1 + 0x6);
        c.V1 = memory.ReadU32(c.S0 + 0x80);
        memory.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
        // A change in the source's +0x26 from the value saved at step 0 destroys this entity.
        c.V1 = memory.ReadU16(c.V1 + 0x26);
        c.V0 = memory.ReadU16(c.S0 + 0x8C);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A788C; DestroyEntity_rcen(c, m);
        }
        L1:
        c.RA = memory.ReadU32(c.SP + 0x18);
        c.S1 = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
