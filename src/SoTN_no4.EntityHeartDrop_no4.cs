/*
 * Per-call update routines for entities, written against an emulated register set (c) and memory
 * (ram). Each one opens a stack frame that saves RA and any S registers it uses, takes the entity
 * pointer from A0, and branches on the u16 step field at entity+0x2C. State that must survive
 * between calls lives in entity fields, such as a handler pointer, a frame counter, a slot index
 * or a parent snapshot. Calls go either to named methods or through Dispatcher.Call with an
 * address held in a register. RA is set just before each call to the address that call returns to.
 * Every routine must leave through its epilogue so that SP and the saved registers come back
 * balanced.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

/// <summary>
/// Recompiled entity routines of the no4 module.
/// Functions: EntityHeartDrop, EntityMessageBox, CheckColliderOffsets, EntityUnkId13.
/// </summary>
public static partial class SoTN_no4
{
    // -----------------------------------------------------------------------
    // EntityHeartDrop
    // -----------------------------------------------------------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_no4(CpuContext c, IMemory m)
    {
        // The entity pointer arrives in A0 and is kept in A2 for the whole routine, because A0 is
        // reused as scratch and as a call argument.
        PSMemory ram = (PSMemory)m;
        // The frame is 0x18 bytes, with RA saved at SP+0x10. The epilogue restores RA and pops the
        // same 0x18, so both exits below jump there.
        c.SP = c.SP - 0x18;
        c.A2 = c.A0;
        ram.WriteU32(c.SP + 0x0010, (uint)(c.RA));
        // A zero step runs first-time setup. Any other step skips setup and goes to the check at
        // the merge point below.
        c.V0 = (uint)(ram.ReadU16(c.A2 + 0x002C)); if (c.V0 != 0)
        {
            // V0 becomes 1 for steps 1 to 4, which allow recording. Step 5 and above go straight
            // to the handler call.
            c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
            // The u16 parameter at +0x30 plus 0x40 forms a flag index. It is saved at +0xB4
            // because +0x30 is overwritten below, and later steps need the same index.
            c.V0 = (uint)(ram.ReadU16(c.A2 + 0x0030));
            c.A0 = c.V0 + 0x40;
            c.V0 = c.A0;
            ram.WriteU16(c.A2 + 0x00B4, (ushort)(c.V0));
            c.V0 = (uint)(c.V0 & 0xFFFF);
            // The index splits into a byte offset (index >> 3) into the byte array at 0x80040000 -
            // 0x4114 and a bit number (index & 7). Example: parameter 3 gives index 0x43, byte 8,
            // bit 3.
            c.V0 = (uint)(c.V0 >> 3);
            c.At = 0x80040000;
            c.At += c.V0;
            c.V0 = (uint)(ram.ReadU8(c.At - 0x4114));
            c.V1 = (uint)(c.A0 & 7);
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = (uint)(c.V0 & 1);
            // A clear bit continues setup. A set bit destroys the entity at once, and the handler
            // is never installed or called.
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - 0x40;
            }
            else
            {
                // A0 is brought back to the plain parameter value before being replaced by the
                // entity pointer for the call.
                c.A0 = c.A0 - 0x40;
                c.A0 = c.A2;
                c.RA = 0x801D1204; // return address (after jal/call)
                DestroyEntity_no4(c, m);
                goto epilogue;
            }
            // The parameter indexes a u16 table at 0x80181928 with a stride of 2 bytes. For
            // example, parameter 3 reads the halfword at 0x8018192E.
            c.V0 = (uint)(c.A0 & 0xFFFF);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = (uint)(ram.ReadU16(c.At + 0x1928));
            // Entries below 0x80 install handler 0x801CF428 at +0xB8. Larger entries install
            // 0x801CFE3C and drop 0x80 from the value. So an entry of 0x85 gives the second
            // handler and a value of 5.
            c.V0 = (uint)((c.A0 < 0x80) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x801D0000;
                c.V0 = c.V0 - 0xBD8;
                ram.WriteU32(c.A2 + 0x00B8, (uint)(c.V0));
            }
            else
            {
                c.V0 = 0x801D0000;
                c.V0 = c.V0 - 0x1C4;
                ram.WriteU32(c.A2 + 0x00B8, (uint)(c.V0));
                c.A0 = c.A0 - 0x80;
            }
            // The table value with 0x8000 set replaces the parameter at +0x30 (5 becomes 0x8005).
            // The original parameter survives only inside the index at +0xB4.
            c.V0 = 0x8000;
            c.V0 = c.A0 + c.V0;
            ram.WriteU16(c.A2 + 0x0030, (ushort)(c.V0));
            goto tail_merge;
        }

        // Steps 1 to 4 reload the saved flag index here. The byte at +0x48 decides whether that
        // index gets recorded.
        c.A0 = (uint)(ram.ReadU16(c.A2 + 0x00B4));
        if (c.V0 != 0)
        {
            // A nonzero +0x48 sets the flag bit and moves the step to 5. Step 5 skips this block,
            // so the bit is written at most once per entity.
            c.V0 = (uint)(ram.ReadU8(c.A2 + 0x0048));
            if (c.V0 == 0)
            {
                c.A1 = (uint)(c.A0 >> 3);
            }
            else
            {
                c.A1 = (uint)(c.A0 >> 3);
                c.A0 = (uint)(c.A0 & 7);
                c.V0 = 1;
                c.At = 0x80040000;
                c.At += c.A1;
                c.V1 = (uint)(ram.ReadU8(c.At - 0x4114));
                // This is the same byte/bit split as in setup. Example: index 0x43 ORs 1 << 3 into
                // byte 8.
                c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                c.V1 = (uint)(c.V1 | c.V0);
                c.V0 = 5;
                c.At = 0x80040000;
                c.At += c.A1;
                ram.WriteU8(c.At - 0x4114, (byte)(c.V1));
                ram.WriteU16(c.A2 + 0x002C, (ushort)(c.V0));
            }
        }
    // Every path except destruction ends here. Each call hands the entity in A0 to the handler
    // whose address was stored at +0xB8 during step 0.
    tail_merge:
        {
            c.V0 = (uint)(ram.ReadU32(c.A2 + 0x00B8));
            c.A0 = c.A2;
            c.RA = 0x801D12BC; // return address (after jal/call)
            Dispatcher.Call(c, m, c.V0);
        }
    // The saved RA is reloaded after any call, because each call overwrote c.RA with its own
    // return address.
    epilogue:
        c.RA = (uint)ram.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x18;
        return;
    }

    // -----------------------------------------------------------------------
    // EntityMessageBox
    // -----------------------------------------------------------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_no4(CpuContext c, IMemory m)
    {
        // The hook registered for this routine runs first. A false result skips the body entirely,
        // leaving registers and memory as the hook left them.
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_no4.EntityMessageBox_no4, c, m))
        {
            return;
        }
        EntityMessageBox_no4_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_no4_Impl(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        // The frame is 0x50 bytes. S0 to S3 and RA are saved at SP+0x38 to 0x48. SP+0x10 to 0x18
        // hold stacked call arguments, SP+0x20 a rect, and SP+0x28 a text cursor.
        c.SP = c.SP - 0x50;
        ram.WriteU32(c.SP + 0x0038, (uint)(c.S0));
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x0048, (uint)(c.RA));
        ram.WriteU32(c.SP + 0x0044, (uint)(c.S3));
        ram.WriteU32(c.SP + 0x0040, (uint)(c.S2));
        ram.WriteU32(c.SP + 0x003C, (uint)(c.S1));
        // Only steps 0 to 4 do anything. Step 5 and higher fall through to the epilogue with no
        // effect.
        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x002C));
        c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Steps index a table of 32-bit addresses at 0x801C0BDC (step * 4). The five known
            // addresses map onto the labels below. Any other entry is called through the
            // dispatcher, and the routine returns immediately.
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = (uint)(ram.ReadU32(c.At + 0x0BDC));
            uint branchTarget = c.V0;
            switch (branchTarget)
            {
                case 0x801D1314u:
                    goto label_init;
                case 0x801D13F8u:
                    goto label_drawFrame;
                case 0x801D15D4u:
                    goto label_renderText;
                case 0x801D16ACu:
                    goto label_slide;
                case 0x801D17B0u:
                    goto label_wait;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

        // Step 0 initialises from the descriptor at 0x80180B98. It then sets bit 0x10000 and flips
        // bit 0x8000000 in the flag word at +0x34.
        label_init:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB98;
            c.RA = 0x801D1324; // after jal
            InitializeEntity_no4(c, m);
            c.V1 = (uint)0x10000;
            c.V0 = (uint)(ram.ReadU32(c.S0 + 0x0034));
            c.A0 = (uint)(ram.ReadU16(c.S0 + 0x0030));
            c.V0 = (uint)(c.V0 | c.V1);
            c.V1 = (uint)0x8000000;
            c.V0 = (uint)(c.V0 ^ c.V1);
            // A zero duration at +0x30 defaults to 0x60. That value is the wait length step 4
            // compares against.
            if (c.A0 != 0)
            {
                ram.WriteU32(c.S0 + 0x0034, (uint)(c.V0));
            }
            else
            {
                ram.WriteU32(c.S0 + 0x0034, (uint)(c.V0));
                c.V0 = (uint)(0x60);
                ram.WriteU16(c.S0 + 0x0030, (ushort)(c.V0));
            }
            // This calls the routine whose address is stored at 0x80040000 - 0x3848, with A0 = 4
            // and A1 = 3. The low 16 bits of its V0, sign-extended, are taken as a slot index.
            c.A0 = (uint)0x4;
            c.V0 = 0x80040000;
            c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3848));
            c.A1 = (uint)0x3;
            c.RA = 0x801D1364; // after jal
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // An index of -1 writes step 0 again, so the next call retries the request. The flag
            // word has already been updated by then.
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                ram.WriteU16(c.S0 + 0x002C, (ushort)0);
                goto epilogue;
            }
            // The shifts and adds form idx * 52: three times idx, times four, plus idx, times
            // four. The slot address is 0x80086FEC + 52 * idx, so index 2 gives 0x80087054. Later
            // steps rebuild the same address from the index saved at +0x64.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(ram.ReadU32(c.S0 + 0x0034));
            c.V1 = (uint)0x800000;
            ram.WriteU32(c.S0 + 0x0064, (uint)(c.A0));
            c.V0 = (uint)(c.V0 | c.V1);
            // A slot heads a chain linked by the u32 at +0. Every node, the slot included, gets
            // u16 8 at +0x32, and the walk stops on a zero link.
            if (c.A1 == 0)
            {
                ram.WriteU32(c.S0 + 0x0034, (uint)(c.V0));
            }
            else
            {
                ram.WriteU32(c.S0 + 0x0034, (uint)(c.V0));
                c.V0 = (uint)0x8;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
                    c.A1 = (uint)(ram.ReadU32(c.A1 + 0x0000));
                } while (c.A1 != 0);
            }
            // The data pointer at +0x7C starts with two size bytes. Width goes to +0x80 and height
            // to +0x82, and the pointer advances 2 so that it points at the text. This path does
            // not write the step field.
            c.A0 = (uint)(ram.ReadU32(c.S0 + 0x007C));
            c.V0 = (uint)(ram.ReadU8(c.A0 + 0x0000));
            ram.WriteU16(c.S0 + 0x0080, (ushort)(c.V0));
            c.V0 = (uint)(ram.ReadU32(c.S0 + 0x007C));
            c.V1 = (uint)(ram.ReadU8(c.A0 + 0x0001));
            c.V0 = (uint)(c.V0 + 0x2);
            ram.WriteU32(c.S0 + 0x007C, (uint)(c.V0));
            ram.WriteU16(c.S0 + 0x0082, (ushort)(c.V1));
            goto epilogue;

        // Step 1 builds a rect at SP+0x20 as {x 0, y 0x180, w 0x40, h = height}. It passes that
        // rect to ClearImage with A1 to A3 zero.
        label_drawFrame:
            c.A0 = (uint)(c.SP + 0x20);
            c.A1 = (uint)0;
            c.A2 = (uint)0;
            c.V0 = (uint)0x180;
            ram.WriteU16(c.SP + 0x0022, (ushort)(c.V0));
            c.V0 = (uint)0x40;
            ram.WriteU16(c.SP + 0x0020, (ushort)0);
            ram.WriteU16(c.SP + 0x0024, (ushort)(c.V0));
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0082));
            c.A3 = (uint)0;
            ram.WriteU16(c.SP + 0x0026, (ushort)(c.V0));
            c.RA = 0x801D1428; // after jal
            SoTN_main.ClearImage(c, m);
            // The slot address is recomputed from +0x64 as idx * 52 + 0x80086FEC, the same as in
            // step 0.
            c.V1 = (uint)(ram.ReadU32(c.S0 + 0x0064));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = (uint)(c.V0 + c.V1);
            if (c.A1 == 0)
            {
                c.A2 = (uint)0;
            }
            else
            {
                c.A2 = (uint)0;
                c.A0 = (uint)0x80;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // A2 counts nodes. The slot itself (A2 = 0) takes the else branch, and all
                    // later nodes take this one. Their left x is X(+2) - width/2 - 4 and right x
                    // is X + width/2 + 4. For X 128 and width 64, that gives 92 and 164.
                    if (c.A2 != 0)
                    {
                        c.V0 = (uint)0x3;
                        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0002));
                        c.V1 = (uint)(c.V1 >> 1);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4;
                        ram.WriteU16(c.A1 + 0x0020, (ushort)(c.V0));
                        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V0));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0002));
                        // This zeroes four three-byte groups spaced 12 bytes apart, at +4, +0x10,
                        // +0x1C and +0x28. The branch below then puts 0x80 into one byte of each
                        // group.
                        ram.WriteU8(c.A1 + 0x0028, (byte)0);
                        ram.WriteU8(c.A1 + 0x001C, (byte)0);
                        ram.WriteU8(c.A1 + 0x0010, (byte)0);
                        ram.WriteU8(c.A1 + 0x0004, (byte)0);
                        ram.WriteU8(c.A1 + 0x0029, (byte)0);
                        ram.WriteU8(c.A1 + 0x001D, (byte)0);
                        ram.WriteU8(c.A1 + 0x0011, (byte)0);
                        ram.WriteU8(c.A1 + 0x0005, (byte)0);
                        ram.WriteU8(c.A1 + 0x002A, (byte)0);
                        ram.WriteU8(c.A1 + 0x001E, (byte)0);
                        ram.WriteU8(c.A1 + 0x0012, (byte)0);
                        ram.WriteU8(c.A1 + 0x0006, (byte)0);
                        c.V1 = (uint)(c.V1 >> 1);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4;
                        ram.WriteU16(c.A1 + 0x002C, (ushort)(c.V0));
                        ram.WriteU16(c.A1 + 0x0014, (ushort)(c.V0));
                        c.V0 = (uint)0x1;
                        // Node 1 gets 0x80 in each group's third byte and a y of Y(+6) - height/2
                        // - 4. Every later node gets 0x80 in the second byte and a y of Y +
                        // height/2 + 4. All four y fields receive the same value, so each strip
                        // starts with zero height.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0006));
                            ram.WriteU8(c.A1 + 0x002A, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x001E, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0));
                            c.V1 = (uint)(c.V1 >> 1);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 0x4;
                        }
                        else
                        {
                            c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0006));
                            ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x0011, (byte)(c.A0));
                            ram.WriteU8(c.A1 + 0x0005, (byte)(c.A0));
                            c.V1 = (uint)(c.V1 >> 1);
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 0x4;
                        }
                        ram.WriteU16(c.A1 + 0x002E, (ushort)(c.V0));
                        ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V0));
                        ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V0));
                        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V0));
                        c.V0 = (uint)0x1FC;
                        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0));
                        c.V0 = (uint)0x11;
                        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
                    }
                    else
                    {
                        // The first assignment is overwritten immediately, so byte +7 ends up as 6
                        // for the slot node.
                        c.V0 = (uint)0x3;
                        c.V0 = (uint)0x6;
                        ram.WriteU8(c.A1 + 0x0007, (byte)(c.V0));
                        c.V0 = (uint)0x10;
                        ram.WriteU16(c.A1 + 0x001A, (ushort)(c.V0));
                        // The slot node's corner is placed at (X - width/2, Y - height/2). Only
                        // the low 8 bits of width and height go into +0x18 and +0x19.
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0002));
                        c.V0 = (uint)(c.V0 >> 1);
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 0x0008, (ushort)(c.V1));
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0006));
                        ram.WriteU8(c.A1 + 0x000C, (byte)0);
                        ram.WriteU8(c.A1 + 0x000D, (byte)(c.A0));
                        c.V0 = (uint)(c.V0 >> 1);
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1));
                        c.V0 = (uint)(ram.ReadU8(c.S0 + 0x0080));
                        ram.WriteU8(c.A1 + 0x0018, (byte)(c.V0));
                        c.V1 = (uint)(ram.ReadU8(c.S0 + 0x0082));
                        c.V0 = (uint)0x1A1;
                        ram.WriteU16(c.A1 + 0x000E, (ushort)(c.V0));
                        c.V0 = (uint)0x1FD;
                        ram.WriteU16(c.A1 + 0x0026, (ushort)(c.V0));
                        c.V0 = (uint)0x8;
                        ram.WriteU16(c.A1 + 0x0032, (ushort)(c.V0));
                        ram.WriteU8(c.A1 + 0x0019, (byte)(c.V1));
                    }
                    // The walk follows the link word and stops on zero. A2 only advances while
                    // more nodes remain.
                    c.A1 = (uint)(ram.ReadU32(c.A1 + 0x0000));
                    if (c.A1 == 0) break;
                    c.A2 = (uint)(c.A2 + 0x1);
                }
                c.A2 = (uint)(c.A2 + 0x1);
            }
            // The step advances by one here without touching the counter at +0x86.
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x002C));
            c.V0 = (uint)(c.V0 + 0x1);
            goto label_storeState;

        // Step 2 clears (width/2) * height bytes from 0x8007EFE4. For width 64 and height 16, that
        // is 512 bytes. A product of zero or less clears nothing.
        label_renderText:
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0080));
            c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0082));
            c.V0 = (uint)(c.V0 >> 1);
            long clearCount = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)clearCount;
            c.HI = (uint)(clearCount >> 32);
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 0x101C;
            c.S1 = c.S2;
            c.A0 = (uint)(ram.ReadU32(c.S0 + 0x007C));
            c.A2 = (uint)0;
            c.V0 = (uint)(c.LO);
            if ((int)c.V0 <= 0)
            {
                ram.WriteU16(c.SP + 0x0028, (ushort)0);
            }
            else
            {
                ram.WriteU16(c.SP + 0x0028, (ushort)0);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    ram.WriteU8(c.S1, (byte)0);
                    c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                    c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                    c.V0 = (uint)(c.V0 >> 1);
                    long loopCount = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)loopCount;
                    c.HI = (uint)(loopCount >> 32);
                    c.A2 = (uint)(c.A2 + 0x1);
                    c.V0 = (uint)(c.LO);
                    c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = (uint)(c.S1 + 0x1);
                }
                c.S1 = (uint)(c.S1 + 0x1);
                c.S1 = c.S2;
            }
            // The text loop treats byte 0 as the end of the text. Byte 1 sets the row base S1 to
            // the buffer start plus width * 8 and zeroes the cursor at SP+0x28. Any other byte
            // goes to BlitChar with the text pointer, the cursor address, the row base and width/2
            // as arguments.
            c.S3 = (uint)0x1;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(ram.ReadU8(c.A0 + 0x0000));
                if (c.V0 == 0)
                {
                    c.A1 = (uint)0;
                    break;
                }
                c.A1 = (uint)0;
                if (c.V0 != c.S3)
                {
                    c.A1 = (uint)(c.SP + 0x28);
                }
                else
                {
                    c.A1 = (uint)(c.SP + 0x28);
                    c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                    c.A0 = (uint)(c.A0 + 0x1);
                    ram.WriteU16(c.SP + 0x0028, (ushort)0);
                    c.V0 = (uint)(c.V0 << 3);
                    c.S1 = (uint)(c.S2 + c.V0);
                    continue;
                }
                c.A3 = (uint)(ram.ReadU16(c.S0 + 0x0080));
                c.A2 = c.S1;
                c.A3 = (uint)(c.A3 >> 1);
                c.RA = 0x801D1674; // after jal
                BlitChar_no4(c, m);
                // BlitChar's V0 return becomes the next text pointer, so BlitChar decides how far
                // each character advances.
                c.A0 = c.V0;
            }
            // LoadTPage receives the buffer in A0. A1 is still 0 from the loop exit, and A2 and A3
            // are zero. The stack slots at SP+0x10, 0x14 and 0x18 carry 0x180, width and height.
            c.A0 = c.S2;
            c.V0 = (uint)0x180;
            ram.WriteU32(c.SP + 0x0010, (uint)(c.V0));
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0080));
            c.A2 = (uint)0;
            ram.WriteU32(c.SP + 0x0014, (uint)(c.V0));
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0082));
            c.A3 = (uint)0;
            ram.WriteU32(c.SP + 0x0018, (uint)(c.V0));
            c.RA = 0x801D16A4; // after jal
            SoTN_main.LoadTPage(c, m);
            goto label_advanceState;

        // Step 3 counts calls at +0x86, which the previous step reset to 0.
        label_slide:
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0086));
            c.V1 = (uint)(ram.ReadU32(c.S0 + 0x0064));
            c.V0 = (uint)(c.V0 + 0x1);
            ram.WriteU16(c.S0 + 0x0086, (ushort)(c.V0));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.At = 0x80080000;
            c.At += c.V0;
            // This reads the link word stored in the slot, so the walk starts at the node after
            // the slot. That is the node step 1 built as the top strip (A2 = 0 here), followed by
            // the rest.
            c.A1 = (uint)(ram.ReadU32(c.At + 0x6FEC));
            if (c.A1 == 0)
            {
                c.A2 = (uint)0;
            }
            else
            {
                c.A2 = (uint)0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0)
                    {
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0086));
                        c.V0 = (uint)(c.V0 + 0x8);
                        // The offset is (height + 8) * counter / 8, rounded toward zero; adding 7
                        // adjusts negative products before the arithmetic shift. For height 0x20,
                        // that is 5 per count and 40 at count 8.
                        long slideDown = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)slideDown;
                        c.HI = (uint)(slideDown >> 32);
                        c.V0 = (uint)(c.LO);
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = (uint)(c.V0 + 0x7);
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = (uint)(ram.ReadU16(c.A1 + 0x000A));
                        c.A0 = (uint)(ram.ReadU8(c.A1 + 0x0012));
                        // On the first node, the vertices at +0x22 and +0x2E move down from the y
                        // at +0xA. The bytes at +0x12 and +0x06 drop by 0x10 per call, so 0x80
                        // reaches 0 after eight calls.
                        c.V1 = (uint)(c.V1 + c.V0);
                        c.A0 = (uint)(c.A0 - 0x10);
                        ram.WriteU16(c.A1 + 0x002E, (ushort)(c.V1));
                        ram.WriteU16(c.A1 + 0x0022, (ushort)(c.V1));
                        ram.WriteU8(c.A1 + 0x0012, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 0x0006, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0082));
                        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0086));
                        c.V0 = (uint)(c.V0 + 0x8);
                        long slideUp = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)slideUp;
                        c.HI = (uint)(slideUp >> 32);
                        c.V0 = (uint)(c.LO);
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = (uint)(c.V0 + 0x7);
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        // On later nodes, the vertices at +0x0A and +0x16 move up from the y at
                        // +0x22. The bytes at +0x29 and +0x1D drop by 0x10 per call.
                        c.V1 = (uint)(ram.ReadU16(c.A1 + 0x0022));
                        c.A0 = (uint)(ram.ReadU8(c.A1 + 0x0029));
                        c.V1 = (uint)(c.V1 - c.V0);
                        c.A0 = (uint)(c.A0 - 0x10);
                        ram.WriteU16(c.A1 + 0x0016, (ushort)(c.V1));
                        ram.WriteU16(c.A1 + 0x000A, (ushort)(c.V1));
                        ram.WriteU8(c.A1 + 0x0029, (byte)(c.A0));
                        ram.WriteU8(c.A1 + 0x001D, (byte)(c.A0));
                    }
                    c.A1 = (uint)(ram.ReadU32(c.A1 + 0x0000));
                    if (c.A1 == 0) break;
                    c.A2 = (uint)(c.A2 + 0x1);
                }
                c.A2 = (uint)(c.A2 + 0x1);
            }
            // Only the eighth call moves on to step 4 and resets the counter. Every other call
            // returns, and the slide repeats next time.
            c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0086));
            c.V0 = (uint)0x8;
            if (c.V1 != c.V0)
            {
                goto epilogue;
            }

        label_advanceState:
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x002C));
            ram.WriteU16(c.S0 + 0x0086, (ushort)0);
            c.V0 = (uint)(c.V0 + 0x1);

        label_storeState:
            ram.WriteU16(c.S0 + 0x002C, (ushort)(c.V0));
            goto epilogue;

        // Step 4 zeroes the halfword at slot + 0x32 (0x701E - 0x6FEC), which step 0 had set to 8.
        // Only the slot itself is changed, not the chained nodes.
        label_wait:
            c.V1 = (uint)(ram.ReadU32(c.S0 + 0x0064));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.At = 0x80080000;
            c.At += c.V0;
            ram.WriteU16(c.At + 0x701E, (ushort)0);
            // The counter at +0x86 rises once per call. The entity is destroyed once the counter
            // exceeds +0x30; with the default 0x60, that happens on the 97th call in this step.
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0086));
            c.V0 = (uint)(c.V0 + 0x1);
            ram.WriteU16(c.S0 + 0x0086, (ushort)(c.V0));
            c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0086));
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0030));
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801D1808; // after jal
                DestroyEntity_no4(c, m);
            }
        }
    // S0 to S3 and RA are restored from the same slots the prologue used, before the 0x50-byte
    // frame is popped.
    epilogue:
        c.RA = (uint)ram.ReadU32(c.SP + 0x0048);
        c.S3 = (uint)ram.ReadU32(c.SP + 0x0044);
        c.S2 = (uint)ram.ReadU32(c.SP + 0x0040);
        c.S1 = (uint)ram.ReadU32(c.SP + 0x003C);
        c.S0 = (uint)ram.ReadU32(c.SP + 0x0038);
        c.SP = c.SP + 0x50;
    }

    // -----------------------------------------------------------------------
    // CheckColliderOffsets
    // -----------------------------------------------------------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_no4(CpuContext c, IMemory m)
    {
        // A0 points at a list of s16 (dx, dy) pairs ended by a halfword of 0xFF. The low byte of
        // A1 chooses the sign of dx. The hit bits are returned in V0.
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 0x58;
        ram.WriteU32(c.SP + 0x0048, (uint)(c.S0));
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x004C, (uint)(c.S1));
        c.S1 = (uint)0;
        ram.WriteU32(c.SP + 0x0050, (uint)(c.S2));
        c.S2 = c.A1;
        c.V0 = (uint)0xFF;
        ram.WriteU32(c.SP + 0x0054, (uint)(c.RA));

        // The first halfword is sign-extended before being compared to 0xFF. Only the value 255
        // ends the list, because 0xFFFF reads as -1 and does not match.
        while (true)
        {
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 0x0000);
            c.A0 = (uint)(ram.ReadU16(c.S0 + 0x0000));
            if (c.V1 == c.V0) break;
            c.V0 = (uint)(c.S2 & 0xFF);

            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A zero low byte in A1 subtracts dx from the base x; any other value adds it. This
            // mirrors the probe points horizontally.
            if (c.V0 == 0)
            {
                // Each pair shifts earlier results left, so the first pair ends in the highest
                // bit. Only the low 8 bits are returned, so at most eight pairs are kept.
                c.S1 = (uint)(c.S1 << 1);
                // The base record's address is read from 0x80070000 - 0x3C48. Its u16 at +2 and +6
                // are the base coordinates the offsets are added to.
                c.V0 = 0x80070000;
                c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3C48));
                c.V1 = (uint)(ram.ReadU16(c.S0 + 0x0000));
                c.V0 = (uint)(ram.ReadU16(c.V0 + 0x0002));
                c.S0 = (uint)(c.S0 + 0x2);
                c.V0 = (uint)(c.V0 - c.V1);
            }
            else
            {
                c.S1 = (uint)(c.S1 << 1);
                c.V0 = 0x80070000;
                c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3C48));
                c.V0 = (uint)(ram.ReadU16(c.V0 + 0x0002));
                c.S0 = (uint)(c.S0 + 0x2);
                c.V0 = (uint)(c.V0 + c.A0);
            }
            c.A0 = c.V0;
            // The probe coordinates are sign-extended to 16 bits and passed in A0 and A1. A2 =
            // SP+0x10 points at the result area and A3 = 0. The routine called is the one whose
            // address is stored at 0x80040000 - 0x3844.
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80070000;
            c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3C48));
            c.A2 = (uint)(c.SP + 0x10);
            c.A1 = (uint)(ram.ReadU16(c.V0 + 0x0006));
            c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0000));
            c.A3 = (uint)0;
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = 0x80040000;
            c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3844));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801D18CC; // after jal
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(ram.ReadU32(c.SP + 0x0010));
            // Bit 0 of the first result word sets the newest low bit. Example: if the first of two
            // pairs hits and the second misses, the result goes 0, then 1, then 0b10 = 2.
            c.V0 = (uint)(c.V0 & 0x1);
            if (c.V0 == 0)
            {
                c.S0 = (uint)(c.S0 + 0x2);
            }
            else
            {
                c.S0 = (uint)(c.S0 + 0x2);
                c.S1 = (uint)(c.S1 | 0x1);
            }
            // V0 is restored to 0xFF because the terminator test at the top of the loop compares
            // against it.
            c.V0 = (uint)0xFF;
        }

        c.V0 = (uint)(c.S2 & 0xFF);
        // The return value is the accumulated hit mask, cut to 8 bits.
        c.V0 = (uint)(c.S1 & 0xFF);
        c.RA = (uint)ram.ReadU32(c.SP + 0x0054);
        c.S2 = (uint)ram.ReadU32(c.SP + 0x0050);
        c.S1 = (uint)ram.ReadU32(c.SP + 0x004C);
        c.S0 = (uint)ram.ReadU32(c.SP + 0x0048);
        c.SP = c.SP + 0x58;
        return;
    }

    // -----------------------------------------------------------------------
    // EntityUnkId13
    // -----------------------------------------------------------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_no4(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        c.SP = c.SP - 0x20;
        ram.WriteU32(c.SP + 0x0010, (uint)(c.S0));
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x0018, (uint)(c.RA));
        ram.WriteU32(c.SP + 0x0014, (uint)(c.S1));
        // Step 0 initialises and then runs the update in the same call. Step 1 only updates. Any
        // other step returns without doing anything.
        c.V1 = (uint)(ram.ReadU16(c.S0 + 0x002C));
        if (c.V1 == 0)
        {
            c.V0 = (uint)0x1;
        }
        else
        {
            c.V0 = (uint)0x1;
            if (c.V1 != c.V0) goto epilogue;
            goto label_update;
        }

        // Initialisation uses the descriptor at 0x80180BC8. It then snapshots the u16 at +0x26 of
        // the entity referenced by the pointer at +0x80 into +0x8C, for the check at the end.
        c.A0 = 0x80180000;
        c.A0 = (uint)(c.A0 + 0x0BC8);
        c.RA = 0x801D195C; // after jal
        InitializeEntity_no4(c, m);
        c.V0 = (uint)(ram.ReadU32(c.S0 + 0x0080));
        c.V0 = (uint)(ram.ReadU16(c.V0 + 0x0026));
        ram.WriteU16(c.S0 + 0x008C, (ushort)(c.V0));

    label_update:
        c.V0 = (uint)(ram.ReadU8(c.S0 + 0x007C));
        c.V1 = (uint)(c.V0 + 0x1);
        c.V0 = (uint)((c.V0 < 0x5) ? 1 : 0);
        if (c.V0 != 0)
        {
            ram.WriteU8(c.S0 + 0x007C, (byte)(c.V1));
        }
        else
        {
            ram.WriteU8(c.S0 + 0x007C, (byte)(c.V1));
            c.A0 = 0x80080000;
            c.A0 = (uint)(c.A0 - 0x27A8);
            c.A1 = (uint)(c.A0 + 0x1780);
            c.RA = 0x801D1998; // after jal
            // This calls the fixed routine at 0x801CE278 with two addresses 0x1780 apart
            // (0x8007D858 and 0x8007EFD8). A nonzero V0 is the entity that gets set up below.
            Dispatcher.Call(c, m, 0x801CE278);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = (uint)0x2;
            }
            else
            {
                c.A0 = (uint)0x2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801D19B0; // after jal
                // The new entity is filled by CreateEntityFromEntity with A0 = 2 and this entity
                // as the source. It then gets +0x26 = 2, +0x28 = 0x801CFC9C, and a copy of +0x30.
                // A zero return skips all of this, but the counter still resets.
                CreateEntityFromEntity_no4(c, m);
                c.V0 = (uint)0x2;
                ram.WriteU16(c.S1 + 0x0026, (ushort)(c.V0));
                c.V0 = 0x801D0000;
                c.V0 = (uint)(c.V0 - 0x364);
                ram.WriteU32(c.S1 + 0x0028, (uint)(c.V0));
                c.V0 = (uint)(ram.ReadU16(c.S0 + 0x0030));
                ram.WriteU16(c.S1 + 0x0030, (ushort)(c.V0));
            }
            ram.WriteU8(c.S0 + 0x007C, (byte)0);
        }
        // The halfwords at +2 and +6 are copied from the referenced entity on every update, so
        // this entity follows it.
        c.V0 = (uint)(ram.ReadU32(c.S0 + 0x0080));
        c.V1 = (uint)(ram.ReadU32(c.S0 + 0x0080));
        c.V0 = (uint)(ram.ReadU16(c.V0 + 0x0002));
        ram.WriteU16(c.S0 + 0x0002, (ushort)(c.V0));
        c.V0 = (uint)(ram.ReadU16(c.V1 + 0x0006));
        c.V1 = (uint)(ram.ReadU32(c.S0 + 0x0080));
        ram.WriteU16(c.S0 + 0x0006, (ushort)(c.V0));
        c.V1 = (uint)(ram.ReadU16(c.V1 + 0x0026));
        c.V0 = (uint)(ram.ReadU16(c.S0 + 0x008C));
        // If the referenced entity's +0x26 no longer matches the snapshot, this entity is
        // destroyed. Its position was already copied during this same call.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 0x801D1A10; // after jal
            DestroyEntity_no4(c, m);
        }

    epilogue:
        c.RA = (uint)ram.ReadU32(c.SP + 0x0018);
        c.S1 = (uint)ram.ReadU32(c.SP + 0x0014);
        c.S0 = (uint)ram.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x20;
    }
}
