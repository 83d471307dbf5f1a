/*
 * Runs one update of the entity record passed in A0 as a step machine. The halfword at +0x2C
 * selects a handler through a table of code addresses at 0x801B4258. Step 10 and above, and most
 * handlers when they finish, go to a shared tail that spawns and fades small quads in a linked
 * list of 0x34-byte draw nodes, reached from the array at 0x80086FEC through the index kept at
 * +0x64. Several handlers render text into the scratch buffer at 0x8007EFE4 with BlitChar_bo4 and
 * upload it with LoadTPage, and counters at +0x7C, +0x80, +0x82 and +0x86 carry phases from call
 * to call. Every return path unwinds the 0x50-byte stack frame that the prologue builds.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Arguments and results pass through cpu registers in the MIPS convention: A0 holds the entity
    /// address, and RA is set before each nested call. The callee-saved registers S0 to S5 and RA
    /// are stored in the frame and read back on exit, so the caller sees them unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_bo4(CpuContext cpu, IMemory memory)
    {
        // The cast throws InvalidCastException unless the supplied IMemory is a PSMemory, so this
        // method only works with that memory type.
        PSMemory mem = (PSMemory)memory;
        // Scratch storage for a signed 32x32 to 64-bit multiply, split into cpu.LO and cpu.HI the
        // way the handlers below read them.
        long product;
        // The frame has 0x50 bytes. S0 to S5 and RA are stored at SP+0x30 through SP+0x48, and the
        // space below is used for a rectangle at SP+0x20, a halfword at SP+0x28 and extra call
        // arguments at SP+0x10 to SP+0x18.
        cpu.SP -= 0x50;
        mem.WriteU32((cpu.SP + 0x34) + 0x0, cpu.S1);
        // From here on S1 is the entity base in the handlers that address fields as S1+offset.
        cpu.S1 = cpu.A0;
        mem.WriteU32((cpu.SP + 0x48) + 0x0, cpu.RA);
        mem.WriteU32((cpu.SP + 0x44) + 0x0, cpu.S5);
        mem.WriteU32((cpu.SP + 0x40) + 0x0, cpu.S4);
        mem.WriteU32((cpu.SP + 0x3C) + 0x0, cpu.S3);
        mem.WriteU32((cpu.SP + 0x38) + 0x0, cpu.S2);
        mem.WriteU32((cpu.SP + 0x30) + 0x0, cpu.S0);
        // The halfword at +0x30 is the entity parameter, and the halfword at +0x2C is the current
        // step.
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x30);
        cpu.V1 = mem.ReadU16(cpu.S1 + 0x2C);
        // S4 keeps only the low 15 bits of the parameter on every path, so 0x8012 becomes 0x12. V0
        // ends up as "step < 10" and gates the jump table below.
        if (cpu.V1 == 0x0u)
        {
            cpu.S4 = cpu.V0 & 0x7FFF;
            cpu.V0 = (cpu.V1 < 0xAu) ? 1u : 0u;
        }
        else
        {
            cpu.S4 = cpu.V0 & 0x7FFF;
            // For steps 1 to 4 the byte at +0x48 is tested next. Steps 0 and 5 and above skip this
            // test.
            cpu.V0 = (cpu.V1 < 0x5u) ? 1u : 0u;
            if (cpu.V0 == 0x0u)
            {
                cpu.V0 = (cpu.V1 < 0xAu) ? 1u : 0u;
            }
            else
            {
                cpu.V0 = (cpu.V1 < 0xAu) ? 1u : 0u;
                // If that byte is nonzero, the step is rewritten to 5 before dispatch. For
                // example, step 3 with +0x48 = 1 stores 5 at +0x2C and dispatches as step 5. V0 is
                // recomputed from the original V1 (1 to 4), so it stays 1.
                cpu.V0 = mem.ReadU8(cpu.S1 + 0x48);
                if (cpu.V0 == 0x0u)
                {
                    cpu.V0 = 0x5u;
                }
                else
                {
                    cpu.V0 = 0x5u;
                    mem.WriteU16(cpu.S1 + 0x2C, (ushort)cpu.V0);
                    cpu.V1 = mem.ReadU16(cpu.S1 + 0x2C);
                }
                cpu.V0 = (cpu.V1 < 0xAu) ? 1u : 0u;
            }
        }
        // A step of 10 or more uses no table entry and goes straight to the shared tail at
        // L_801BD364.
        if (cpu.V0 == 0x0u)
        {
            cpu.V0 = cpu.V1 << 2;
            goto L_801BD364;
        }
        cpu.V0 = cpu.V1 << 2;
        // Each table entry is a 4-byte code address at 0x801B4258 + step*4. For step 3 that is
        // 0x801B4264.
        cpu.At = 0x801B0000;
        cpu.At = cpu.At + cpu.V0;
        cpu.V0 = mem.ReadU32(cpu.At + 0x4258);
        // The loaded word is matched against the known handler addresses, and a match jumps to the
        // label of the same number.
        switch (cpu.V0)
        {
            case 0x801BCB24: goto L_801BCB24;
            case 0x801BCCF4: goto L_801BCCF4;
            case 0x801BCD54: goto L_801BCD54;
            case 0x801BCF14: goto L_801BCF14;
            case 0x801BCFDC: goto L_801BCFDC;
            case 0x801BD08C: goto L_801BD08C;
            case 0x801BD204: goto L_801BD204;
            case 0x801BD364: goto L_801BD364;
            case 0x801BD6D4: goto L_801BD6D4;
            case 0x801BD7B8: goto L_801BD7B8;
            case 0x801BD994: goto L_801BD994;
            case 0x801BDA6C: goto L_801BDA6C;
            case 0x801BDB70: goto L_801BDB70;
            // A table word that matches none of these labels is passed to Dispatcher.Call as a
            // code address, and the method returns right after that call.
            default: Dispatcher.Call(cpu, memory, cpu.V0); return;
        }

    // Uses the parameter as an index into a byte table at 0x80097964. If bit 0 of that byte is
    // set, the entity is destroyed at once and nothing else is set up.
    L_801BCB24:
        cpu.V0 = cpu.S4 & 0xFFFF;
        cpu.At = 0x80090000;
        cpu.At = cpu.At + cpu.V0;
        cpu.V0 = mem.ReadU8(cpu.At + 0x7964);
        cpu.V0 = cpu.V0 & 0x1;
        if (cpu.V0 != 0x0u) goto L_Destroy;
        // InitializeEntity_bo4 receives the fixed address 0x801803B0 in A0. S0 is cleared first
        // because it becomes the slot counter for the search below.
        cpu.A0 = 0x80180000;
        cpu.A0 = cpu.A0 + 0x3B0;
        cpu.S0 = 0;
        cpu.RA = 0x801BCB54;
        InitializeEntity_bo4(cpu, memory);
        // S5 addresses a table of halfwords at 0x801D4DF8. The loop finds the lowest index in 0 to
        // 30 whose entry is zero. If entries 0 and 1 are nonzero and entry 2 is zero, S0 ends as
        // 2. If none is zero, S0 reaches 31.
        cpu.S5 = 0x801D0000;
        cpu.S5 = cpu.S5 + 0x4DF8;
        cpu.V0 = cpu.S0 << 16;
        while (true)
        {
            Interrupts.Poll(cpu, memory);
            // (S0 << 16) >> 15, an arithmetic shift, gives the sign-extended halfword S0 times 2,
            // which is the byte offset of entry S0.
            cpu.V0 = (uint)((int)cpu.V0 >> 15);
            cpu.V0 = cpu.V0 + cpu.S5;
            cpu.V0 = mem.ReadU16(cpu.V0 + 0x0);
            if (cpu.V0 == 0x0u)
            {
                cpu.V0 = cpu.S0 + 0x1;
                break;
            }
            cpu.V0 = cpu.S0 + 0x1;
            cpu.S0 = cpu.V0;
            cpu.V0 = cpu.V0 << 16;
            cpu.V0 = (uint)((int)cpu.V0 >> 16);
            // The search stops once the sign-extended counter reaches 31, so at most 31 entries
            // are read.
            cpu.V0 = ((int)cpu.V0 < 0x1F) ? 1u : 0u;
            if (cpu.V0 == 0x0u)
            {
                cpu.V0 = cpu.S0 << 16;
                break;
            }
            cpu.V0 = cpu.S0 << 16;
        }
        cpu.V0 = cpu.S0 << 16;
        // S3 is the slot index, sign-extended. A value of 31 here means no entry was free.
        cpu.S3 = (uint)((int)cpu.V0 >> 16);
        cpu.V0 = ((int)cpu.S3 < 0x1F) ? 1u : 0u;
        if (cpu.V0 == 0x0u)
        {
            cpu.A0 = 0x4;
        }
        else
        {
            cpu.A0 = 0x4;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7. The
            // low halfword of its result, sign-extended, is kept in S2. A result of -1 (0xFFFF)
            // counts as failure.
            cpu.V0 = 0x80040000;
            cpu.V0 = mem.ReadU32(cpu.V0 - 0x3848);
            cpu.A1 = 0x7;
            cpu.RA = 0x801BCBB8;
            Dispatcher.Call(cpu, memory, cpu.V0);
            cpu.V0 = cpu.V0 << 16;
            cpu.S2 = (uint)((int)cpu.V0 >> 16);
            cpu.V0 = 0xFFFFFFFF;
            if (cpu.S2 != cpu.V0)
            {
                cpu.V1 = 0x800000;
                goto L_SlotFound;
            }
            cpu.V1 = 0x800000;
        }
        // Reached when no slot below 31 is free or the call above returned -1. Step 0 is written,
        // so the next call dispatches on step 0 again. The slot entry has not been written yet, so
        // nothing is left claimed.
        mem.WriteU16(cpu.S1 + 0x2C, (ushort)0x0);
        goto L_Return;
    // Keeps the returned index at +0x64, where every later handler reads it to find its node list,
    // and keeps the slot number at +0x8C.
    L_SlotFound:
        cpu.V0 = mem.ReadU32(cpu.S1 + 0x34);
        mem.WriteU32(cpu.S1 + 0x64, cpu.S2);
        mem.WriteU16(cpu.S1 + 0x8C, (ushort)cpu.S0);
        // Sets bit 0x800000 in the 32-bit flag word at +0x34 and leaves the other bits as they
        // are.
        cpu.V0 = cpu.V0 | cpu.V1;
        mem.WriteU32(cpu.S1 + 0x34, cpu.V0);
        cpu.V0 = cpu.S3 << 1;
        cpu.V0 = cpu.V0 + cpu.S5;
        cpu.V1 = 0x10;
        // Writes 0x10 into the claimed slot entry, so the search above skips this slot until the
        // entry is cleared. The bobbing handler writes 0x10 here again on every call.
        mem.WriteU16(cpu.V0 + 0x0, (ushort)cpu.V1);
        cpu.V1 = 0x80040000;
        // The word at 0x8003C850 points to 16-byte records indexed by the parameter. The halfwords
        // at record offsets +8 and +0xA, together with the slot in A2, are passed to the routine
        // whose address is stored at 0x8003C82C.
        cpu.V1 = mem.ReadU32(cpu.V1 - 0x37B0);
        cpu.V0 = cpu.S4 << 4;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.A0 = mem.ReadU16(cpu.V0 + 0x8);
        cpu.A1 = mem.ReadU16(cpu.V0 + 0xA);
        cpu.V0 = 0x80040000;
        cpu.V0 = mem.ReadU32(cpu.V0 - 0x37D4);
        cpu.A2 = cpu.S3;
        cpu.RA = 0x801BCC24;
        Dispatcher.Call(cpu, memory, cpu.V0);
        // ((i*2+i)*4+i)*4 equals i*52 (0x34), the size of one node. For i = 2 that is 104, giving
        // the head node address 0x80086FEC + 104 = 0x80087054. The same sequence recurs wherever
        // +0x64 is turned into a node address.
        cpu.V0 = cpu.S2 << 1;
        cpu.V0 = cpu.V0 + cpu.S2;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.S2;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 0x80080000;
        cpu.V1 = cpu.V1 + 0x6FEC;
        cpu.A2 = cpu.V0 + cpu.V1;
        // Nodes are visited by following the 32-bit link at node+0, and the walk ends at a zero
        // link.
        if (cpu.A2 == 0x0u)
        {
            cpu.A3 = 0;
        }
        else
        {
            cpu.A3 = 0;
            // The texture bytes come from the slot number: column (S0 & 7) * 16 and row ((S0 &
            // 0x18) >> 3) * 16 within a 16x16 cell grid, with +1 and +0xF marking the cell's inner
            // edges. For S0 = 9 this gives T0 = 0x11, A1 = 0x1F, A0 = 0x91 and V1 = 0x9F. The
            // halfword at +0xE is 0x1D0 + S0.
            cpu.T3 = 8;
            cpu.T2 = 0x1A;
            cpu.T1 = cpu.S0 + 0x1D0;
            cpu.V1 = cpu.S0;
            cpu.V0 = cpu.V1 & 0x7;
            cpu.V0 = cpu.V0 << 4;
            cpu.T0 = cpu.V0 | 0x1;
            cpu.A1 = cpu.V0 | 0xF;
            cpu.V1 = cpu.V1 & 0x18;
            cpu.V1 = cpu.V1 << 1;
            cpu.A0 = cpu.V1 | 0x81;
            cpu.V1 = cpu.V1 | 0x8F;
            while (true)
            {
                Interrupts.Poll(cpu, memory);
                // Only the head node receives the texture fields and +0x32 = 6. Every later node
                // gets +0x32 = 8, the value the sparkle code treats as a free node.
                if (cpu.A3 == 0x0u)
                {
                    cpu.V0 = 0x6;
                    mem.WriteU16(cpu.A2 + 0x1A, (ushort)cpu.T2);
                    mem.WriteU16(cpu.A2 + 0xE, (ushort)cpu.T1);
                    mem.WriteU8(cpu.A2 + 0x24, (byte)cpu.T0);
                    mem.WriteU8(cpu.A2 + 0xC, (byte)cpu.T0);
                    mem.WriteU8(cpu.A2 + 0x30, (byte)cpu.A1);
                    mem.WriteU8(cpu.A2 + 0x18, (byte)cpu.A1);
                    mem.WriteU8(cpu.A2 + 0x19, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0xD, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x31, (byte)cpu.V1);
                    mem.WriteU8(cpu.A2 + 0x25, (byte)cpu.V1);
                    mem.WriteU16(cpu.A2 + 0x32, (ushort)cpu.V0);
                }
                else
                {
                    cpu.V0 = 0x6;
                    mem.WriteU16(cpu.A2 + 0x32, (ushort)cpu.T3);
                }
                // Every node in the list gets 0x7E at +0x26.
                cpu.V0 = 0x7E;
                mem.WriteU16(cpu.A2 + 0x26, (ushort)cpu.V0);
                cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
                if (cpu.A2 == 0x0u) break;
                cpu.A3 = cpu.A3 + 0x1;
            }
            cpu.A3 = cpu.A3 + 0x1;
        }
        // Seeds the motion used by the bobbing handler: +0x4 = 0x8000, +0xC = 0x4000, +0x94 =
        // -0x200, and a 64-call countdown of 0x40 at +0x90. The step is not changed here.
        cpu.V0 = 0xFFFF8000;
        mem.WriteU16(cpu.S1 + 0x4, (ushort)cpu.V0);
        cpu.V0 = 0x4000;
        mem.WriteU32(cpu.S1 + 0xC, cpu.V0);
        cpu.V0 = 0x40;
        mem.WriteU16(cpu.S1 + 0x90, (ushort)cpu.V0);
        cpu.V0 = 0xFFFFFE00;
        mem.WriteU32(cpu.S1 + 0x94, cpu.V0);
        goto L_801BD364;

    // Adds the 32-bit value at +0x94 to the one at +0xC on each call, and negates +0x94 whenever
    // the countdown at +0x90 reaches zero. Starting from +0xC = 0x4000 and +0x94 = -0x200, +0xC
    // falls to 0x4000 - 64*0x200 = -0x4000 over 64 calls, then climbs back to 0x4000 over the next
    // 64.
    L_801BCCF4:
        cpu.V0 = mem.ReadU32(cpu.S1 + 0xC);
        cpu.V1 = mem.ReadU16(cpu.S1 + 0x90);
        cpu.A0 = mem.ReadU32(cpu.S1 + 0x94);
        cpu.V1 = cpu.V1 - 0x1;
        cpu.V0 = cpu.V0 + cpu.A0;
        mem.WriteU16(cpu.S1 + 0x90, (ushort)cpu.V1);
        cpu.V1 = cpu.V1 & 0xFFFF;
        if (cpu.V1 != 0x0u)
        {
            mem.WriteU32(cpu.S1 + 0xC, cpu.V0);
        }
        else
        {
            mem.WriteU32(cpu.S1 + 0xC, cpu.V0);
            cpu.V0 = mem.ReadU32(cpu.S1 + 0x94);
            cpu.V1 = 0x40;
            mem.WriteU16(cpu.S1 + 0x90, (ushort)cpu.V1);
            // Resets the countdown to 0x40 and flips the sign of the step, so the swing stays
            // between the same two limits.
            cpu.V0 = 0 - cpu.V0;
            mem.WriteU32(cpu.S1 + 0x94, cpu.V0);
        }
        cpu.RA = 0x801BCD34;
        // MoveEntity_bo4 runs after +0xC has been updated, so each call moves the entity using the
        // current value.
        MoveEntity_bo4(cpu, memory);
        // The slot number is read back from +0x8C as a signed halfword, and 0x10 is written again
        // to that slot entry at 0x801D4DF8 + slot*2.
        cpu.V0 = (uint)(short)mem.ReadU16(cpu.S1 + 0x8C);
        cpu.V1 = 0x10;
        cpu.V0 = cpu.V0 << 1;
        cpu.At = 0x801D0000;
        cpu.At = cpu.At + cpu.V0;
        mem.WriteU16(cpu.At + 0x4DF8, (ushort)cpu.V1);
        goto L_801BD364;

    // Calls the routine stored at 0x8003C848 with the parameter in A0 and 0x2000 in A1.
    L_801BCD54:
        cpu.S0 = cpu.S4 & 0xFFFF;
        cpu.A0 = cpu.S0;
        cpu.V0 = 0x80040000;
        cpu.V0 = mem.ReadU32(cpu.V0 - 0x37B8);
        cpu.A1 = 0x2000;
        cpu.RA = 0x801BCD70;
        Dispatcher.Call(cpu, memory, cpu.V0);
        cpu.V0 = (cpu.S0 < 0x16u) ? 1u : 0u;
        cpu.A0 = cpu.SP + 0x20;
        if (cpu.V0 == 0x0u)
        {
            cpu.V0 = (cpu.S0 < 0x14u) ? 1u : 0u;
            if (cpu.V0 != 0x0u)
            {
                cpu.At = 0x80090000;
                cpu.At = cpu.At + cpu.S0;
                cpu.V0 = mem.ReadU8(cpu.At + 0x7964);
                cpu.V0 = cpu.V0 ^ 0x2;
                cpu.At = 0x80090000;
                cpu.At = cpu.At + cpu.S0;
                mem.WriteU8(cpu.At + 0x7964, (byte)cpu.V0);
            }
        }
        cpu.A1 = 0;
        cpu.A2 = 0;
        cpu.A3 = 0;
        // Sets bit 0x10000 in the flag word at +0x34.
        cpu.V0 = mem.ReadU32(cpu.S1 + 0x34);
        cpu.V1 = 0x10000;
        cpu.V0 = cpu.V0 | cpu.V1;
        mem.WriteU32(cpu.S1 + 0x34, cpu.V0);
        // Builds a rectangle at SP+0x20 with x = 0, y = 0x100, width 0x40 and height 0x10.
        // ClearImage receives its address in A0 and zero in A1 to A3.
        cpu.V0 = 0x100;
        mem.WriteU16(cpu.SP + 0x22, (ushort)cpu.V0);
        cpu.V0 = 0x40;
        mem.WriteU16(cpu.SP + 0x24, (ushort)cpu.V0);
        cpu.V0 = 0x10;
        mem.WriteU16(cpu.SP + 0x20, (ushort)0x0);
        mem.WriteU16(cpu.SP + 0x26, (ushort)cpu.V0);
        cpu.RA = 0x801BCDE4;
        SoTN_main.ClearImage(cpu, memory);
        // Shared values for the three nodes starting at the head: 0x80 and 0xA7 are the coordinate
        // values written to the later nodes, and T0 = 0x10 is used by the head.
        cpu.A3 = 0;
        cpu.T0 = 0x10;
        cpu.A0 = 0x80;
        cpu.V1 = mem.ReadU32(cpu.S1 + 0x64);
        cpu.A1 = 0xA7;
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 0x80080000;
        cpu.V1 = cpu.V1 + 0x6FEC;
        cpu.A2 = cpu.V0 + cpu.V1;
        do
        {
            Interrupts.Poll(cpu, memory);
            // The head gets byte 6 at +0x7, +0xA = 0xA0, +0xE = 0x1A1, +0x26 = 0x1FE and 0x10 at
            // +0x8, +0x1A and +0x19. V0 is left at 8, so the head's +0x32 becomes 8.
            if (cpu.A3 == 0x0u)
            {
                cpu.V0 = 0x3;
                cpu.V0 = 0x6;
                mem.WriteU8(cpu.A2 + 0x7, (byte)cpu.V0);
                cpu.V0 = 0xA0;
                mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.V0);
                cpu.V0 = 0xF0;
                mem.WriteU8(cpu.A2 + 0x18, (byte)cpu.V0);
                cpu.V0 = 0x1A1;
                mem.WriteU16(cpu.A2 + 0xE, (ushort)cpu.V0);
                cpu.V0 = 0x1FE;
                mem.WriteU16(cpu.A2 + 0x26, (ushort)cpu.V0);
                cpu.V0 = 0x8;
                mem.WriteU16(cpu.A2 + 0x1A, (ushort)cpu.T0);
                mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.T0);
                mem.WriteU8(cpu.A2 + 0xC, (byte)0);
                mem.WriteU8(cpu.A2 + 0xD, (byte)0);
                mem.WriteU8(cpu.A2 + 0x19, (byte)cpu.T0);
            }
            else
            {
                // The next two nodes get byte 3 at +0x7. All four halfword pairs are collapsed
                // onto (0x80, 0xA7), and all twelve bytes of the four groups at +0x4, +0x10, +0x1C
                // and +0x28 are cleared. One byte column is then set to 0x80: node 1 gets
                // +0x6/+0x12/+0x1E/+0x2A and node 2 gets +0x5/+0x11/+0x1D/+0x29.
                cpu.V0 = 0x3;
                mem.WriteU8(cpu.A2 + 0x7, (byte)cpu.V0);
                cpu.V0 = 0x1;
                mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.A0);
                mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.A0);
                mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.A0);
                mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.A0);
                mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.A1);
                mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.A1);
                mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.A1);
                mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.A1);
                mem.WriteU8(cpu.A2 + 0x28, (byte)0);
                mem.WriteU8(cpu.A2 + 0x1C, (byte)0);
                mem.WriteU8(cpu.A2 + 0x10, (byte)0);
                mem.WriteU8(cpu.A2 + 0x4, (byte)0);
                mem.WriteU8(cpu.A2 + 0x29, (byte)0);
                mem.WriteU8(cpu.A2 + 0x1D, (byte)0);
                mem.WriteU8(cpu.A2 + 0x11, (byte)0);
                mem.WriteU8(cpu.A2 + 0x5, (byte)0);
                mem.WriteU8(cpu.A2 + 0x2A, (byte)0);
                mem.WriteU8(cpu.A2 + 0x1E, (byte)0);
                mem.WriteU8(cpu.A2 + 0x12, (byte)0);
                if (cpu.A3 != cpu.V0)
                {
                    mem.WriteU8(cpu.A2 + 0x6, (byte)0);
                    mem.WriteU8(cpu.A2 + 0x29, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x1D, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x11, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x5, (byte)cpu.A0);
                }
                else
                {
                    mem.WriteU8(cpu.A2 + 0x6, (byte)0);
                    mem.WriteU8(cpu.A2 + 0x2A, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x1E, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x12, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x6, (byte)cpu.A0);
                }
                cpu.V0 = 0x1FD;
                mem.WriteU16(cpu.A2 + 0x26, (ushort)cpu.V0);
                cpu.V0 = 0x11;
            }
            // The head's +0x32 receives 8 and nodes 1 and 2 receive 0x11.
            mem.WriteU16(cpu.A2 + 0x32, (ushort)cpu.V0);
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            // The loop runs exactly three times and does not check for a zero link.
            cpu.A3 = cpu.A3 + 0x1;
            cpu.V0 = ((int)cpu.A3 < 0x3) ? 1u : 0u;
        } while (cpu.V0 != 0x0u);
        // Advances the step by one.
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x2C);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x2C, (ushort)cpu.V0);
        goto L_801BD364;

    // Zeroes the 0xC00-byte (3072) scratch buffer at 0x8007EFE4. A3 counts down from 0xBFF and the
    // loop ends once A3 goes negative, so 0xBFF through 0 gives 0xC00 writes.
    L_801BCF14:
        cpu.S0 = 0;
        cpu.S3 = 0x80080000;
        cpu.S3 = cpu.S3 - 0x101C;
        cpu.V0 = cpu.S3;
        cpu.A0 = 0x80180000;
        // A0 starts at the text pointer stored at 0x80180FA4.
        cpu.A0 = mem.ReadU32(cpu.A0 + 0xFA4);
        cpu.A3 = 0xBFF;
        mem.WriteU16(cpu.SP + 0x28, (ushort)0x0);
        while (true)
        {
            Interrupts.Poll(cpu, memory);
            mem.WriteU8(cpu.V0 + 0x0, (byte)0);
            cpu.A3 = cpu.A3 - 0x1;
            if ((int)cpu.A3 < 0x0) break;
            cpu.V0 = cpu.V0 + 0x1;
        }
        cpu.V0 = cpu.V0 + 0x1;
        // The halfword at SP+0x28 starts at zero. BlitChar_bo4 receives its address in A1, and it
        // is read back after the text is drawn.
        mem.WriteU16(cpu.SP + 0x28, (ushort)0x0);
        cpu.S2 = cpu.S4 << 4;
        while (true)
        {
            Interrupts.Poll(cpu, memory);
            cpu.V0 = mem.ReadU8(cpu.A0 + 0x0);
            // S0 marks which text is being drawn. The first zero byte switches A0 to the second
            // text and sets S0. The second zero byte ends the loop.
            if (cpu.V0 != 0x0u)
            {
                cpu.A1 = cpu.SP + 0x28;
            }
            else
            {
                cpu.A1 = cpu.SP + 0x28;
                if (cpu.S0 != 0x0u)
                {
                    cpu.S0 = 0x1;
                    break;
                }
                cpu.S0 = 0x1;
                cpu.V0 = 0x80040000;
                // The second text pointer is the first word of the parameter's 16-byte record in
                // the table that 0x8003C850 points to. S2 = parameter * 16 is the record offset.
                cpu.V0 = mem.ReadU32(cpu.V0 - 0x37B0);
                cpu.V0 = cpu.S2 + cpu.V0;
                cpu.A0 = mem.ReadU32(cpu.V0 + 0x0);
                continue;
            }
            cpu.A2 = cpu.S3;
            cpu.A3 = 0xC0;
            cpu.RA = 0x801BCF8C;
            // Each call draws from A0 into the buffer with a 0xC0 stride in A3 and returns in V0
            // where to continue. That value becomes the next A0.
            BlitChar_bo4(cpu, memory);
            cpu.A0 = cpu.V0;
        }
        // Uploads the buffer. A0 holds the buffer address, A1 to A3 are zero, and the extra
        // arguments 0x100, 0x180 and 0x10 sit at SP+0x10, +0x14 and +0x18.
        cpu.A0 = cpu.S3;
        cpu.A1 = 0;
        cpu.A2 = 0;
        cpu.A3 = 0;
        cpu.V0 = 0x100;
        mem.WriteU32(cpu.SP + 0x10, cpu.V0);
        cpu.V0 = 0x180;
        mem.WriteU32(cpu.SP + 0x14, cpu.V0);
        cpu.V0 = 0x10;
        mem.WriteU32(cpu.SP + 0x18, cpu.V0);
        cpu.RA = 0x801BCFC0;
        SoTN_main.LoadTPage(cpu, memory);
        // Clears the phase counter at +0x7C, copies the halfword from SP+0x28 into +0x7E (a later
        // handler positions the head node from it), and advances the step.
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x2C);
        mem.WriteU16(cpu.S1 + 0x7C, (ushort)0x0);
        cpu.V1 = mem.ReadU16(cpu.SP + 0x28);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x7E, (ushort)cpu.V1);
        mem.WriteU16(cpu.S1 + 0x2C, (ushort)cpu.V0);
        goto L_801BD364;

    // Starts from the node linked from the head and changes two nodes on each call, spreading them
    // by 3 horizontally and by 4 and 2 vertically. After the eight calls counted by L_AdvanceStep,
    // node 1 spans x 0x68 to 0x98 (from 0x80 ∓ 24) and y 0x87 to 0xB7. Node 2 spans the same x
    // range and y 0x97 to 0xC7.
    L_801BCFDC:
        cpu.V1 = mem.ReadU32(cpu.S1 + 0x64);
        cpu.A3 = 0;
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.At = 0x80080000;
        cpu.At = cpu.At + cpu.V0;
        cpu.A2 = mem.ReadU32(cpu.At + 0x6FEC);
        do
        {
            Interrupts.Poll(cpu, memory);
            if (cpu.A3 == 0x0u)
            {
                cpu.A0 = mem.ReadU16(cpu.A2 + 0x16);
                cpu.A1 = mem.ReadU16(cpu.A2 + 0x2E);
                cpu.V0 = mem.ReadU16(cpu.A2 + 0x20);
                cpu.V1 = mem.ReadU16(cpu.A2 + 0x2C);
                cpu.A0 = cpu.A0 - 0x4;
                cpu.A1 = cpu.A1 + 0x2;
                cpu.V0 = cpu.V0 - 0x3;
                cpu.V1 = cpu.V1 + 0x3;
                mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.V1);
            }
            else
            {
                cpu.A0 = mem.ReadU16(cpu.A2 + 0x16);
                cpu.A1 = mem.ReadU16(cpu.A2 + 0x2E);
                cpu.V0 = mem.ReadU16(cpu.A2 + 0x8);
                cpu.V1 = mem.ReadU16(cpu.A2 + 0x14);
                cpu.A0 = cpu.A0 - 0x2;
                cpu.A1 = cpu.A1 + 0x4;
                cpu.V0 = cpu.V0 - 0x3;
                cpu.V1 = cpu.V1 + 0x3;
                mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.V1);
            }
            mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.A0);
            mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.A0);
            mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.A1);
            mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.A1);
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            cpu.A3 = cpu.A3 + 0x1;
            cpu.V0 = ((int)cpu.A3 < 0x2) ? 1u : 0u;
        } while (cpu.V0 != 0x0u);
        // Shares the 8-call phase counter with the next handler.
        goto L_AdvanceStep;

    // Widens the three nodes after the head over eight calls, using n = +0x7C (0 to 7) as the
    // frame of the phase.
    L_801BD08C:
        cpu.A3 = 0;
        cpu.A2 = 0x92490000;
        cpu.A1 = mem.ReadU16(cpu.S1 + 0x7C);
        cpu.A2 = cpu.A2 | 0x2493;
        cpu.V0 = cpu.A1 + 0x1;
        cpu.V1 = cpu.V0 << 1;
        cpu.V1 = cpu.V1 + cpu.V0;
        cpu.V1 = cpu.V1 << 2;
        cpu.A0 = cpu.A1 << 4;
        cpu.A0 = cpu.A0 - cpu.A1;
        cpu.A0 = cpu.A0 << 3;
        // Divides A0 = 120n by 7, truncating toward zero: multiply by 0x92492493, add A0 back to
        // the high word, shift right by 2 and subtract the sign bit. For n = 7 this gives 840 / 7
        // = 120, and for n = 3 it gives 360 / 7 = 51.
        product = (long)(int)cpu.A0 * (long)(int)cpu.A2;
        cpu.LO = (uint)product;
        cpu.HI = (uint)(product >> 32);
        cpu.V0 = 0x80;
        // V1 = 12(n+1), so T1 = 0x80 - 12(n+1) and T0 = 0x80 + 12(n+1). At n = 0 they are 0x74 and
        // 0x8C, and at n = 7 they are 0x20 and 0xE0.
        cpu.T1 = cpu.V0 - cpu.V1;
        cpu.T0 = cpu.V1 + 0x80;
        cpu.V1 = mem.ReadU32(cpu.S1 + 0x64);
        // A1 = 2n, the byte offset into the per-frame halfword tables at 0x80180FA8, 0x80180FB8,
        // 0x80180FC8 and 0x80180FD8. Each value read from these tables is added to 0xA7.
        cpu.A1 = cpu.A1 << 1;
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.At = 0x80080000;
        cpu.At = cpu.At + cpu.V0;
        // The walk starts at the node linked from the head and runs three times, so it reaches the
        // head's third successor.
        cpu.A2 = mem.ReadU32(cpu.At + 0x6FEC);
        cpu.V0 = cpu.HI;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = (uint)((int)cpu.V0 >> 2);
        cpu.A0 = (uint)((int)cpu.A0 >> 31);
        cpu.A0 = cpu.V0 - cpu.A0;
        do
        {
            Interrupts.Poll(cpu, memory);
            // For nodes 2 and 3, +0x8 moves from 0x68 toward 0xE0 and +0x14 moves from 0x98 toward
            // 0x20 as A0 grows from 0 to 120. The y values come from the tables at 0x80180FC8 and
            // 0x80180FD8.
            if (cpu.A3 != 0x0u)
            {
                cpu.V0 = cpu.A0 + 0x68;
                mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.V0);
                cpu.V0 = 0x98;
                cpu.V0 = cpu.V0 - cpu.A0;
                mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.T1);
                mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.T0);
                cpu.At = 0x80180000;
                cpu.At = cpu.At + cpu.A1;
                cpu.V0 = mem.ReadU16(cpu.At + 0xFC8);
                cpu.V0 = cpu.V0 + 0xA7;
                mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.V0);
                cpu.V0 = mem.ReadU8(cpu.A2 + 0x11);
                cpu.At = 0x80180000;
                cpu.At = cpu.At + cpu.A1;
                cpu.V1 = mem.ReadU16(cpu.At + 0xFD8);
                // Subtracting 0x10 on each of the eight calls takes a byte that started at 0x80
                // down to 0 by the end of the phase.
                cpu.V0 = cpu.V0 - 0x10;
                cpu.V1 = cpu.V1 + 0xA7;
                mem.WriteU8(cpu.A2 + 0x11, (byte)cpu.V0);
                mem.WriteU8(cpu.A2 + 0x5, (byte)cpu.V0);
            }
            else
            {
                // Node 1 gets the same motion with the halfword pairs reversed. Its y values come
                // from the tables at 0x80180FB8 and 0x80180FA8, and the byte column at +0x2A/+0x1E
                // is reduced instead.
                cpu.V0 = cpu.A0 + 0x68;
                mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.V0);
                cpu.V0 = 0x98;
                cpu.V0 = cpu.V0 - cpu.A0;
                mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.T1);
                mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.T0);
                mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.V0);
                cpu.At = 0x80180000;
                cpu.At = cpu.At + cpu.A1;
                cpu.V0 = mem.ReadU16(cpu.At + 0xFB8);
                cpu.V0 = cpu.V0 + 0xA7;
                mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.V0);
                mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.V0);
                cpu.V0 = mem.ReadU8(cpu.A2 + 0x2A);
                cpu.At = 0x80180000;
                cpu.At = cpu.At + cpu.A1;
                cpu.V1 = mem.ReadU16(cpu.At + 0xFA8);
                cpu.V0 = cpu.V0 - 0x10;
                cpu.V1 = cpu.V1 + 0xA7;
                mem.WriteU8(cpu.A2 + 0x2A, (byte)cpu.V0);
                mem.WriteU8(cpu.A2 + 0x1E, (byte)cpu.V0);
            }
            mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.V1);
            mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.V1);
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            cpu.A3 = cpu.A3 + 0x1;
            cpu.V0 = ((int)cpu.A3 < 0x3) ? 1u : 0u;
        } while (cpu.V0 != 0x0u);
    // Counts calls in +0x7C. When the count reaches 8, it is reset to 0 and the step advances, so
    // each handler that ends here runs for exactly eight calls.
    L_AdvanceStep:
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x7C);
        cpu.V1 = 0x8;
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x7C, (ushort)cpu.V0);
        cpu.V0 = cpu.V0 & 0xFFFF;
        if (cpu.V0 != cpu.V1) goto L_801BD364;
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x2C);
        mem.WriteU16(cpu.S1 + 0x7C, (ushort)0x0);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x2C, (ushort)cpu.V0);
        goto L_801BD364;

    // Clears +0x32 on the head node and places the head at x = 0x80 - the halfword at +0x7E, then
    // counts calls in +0x7C.
    L_801BD204:
        cpu.V1 = mem.ReadU32(cpu.S1 + 0x64);
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 0x80080000;
        cpu.V1 = cpu.V1 + 0x6FEC;
        cpu.A2 = cpu.V0 + cpu.V1;
        cpu.V1 = mem.ReadU16(cpu.S1 + 0x7E);
        cpu.V0 = 0x80;
        mem.WriteU16(cpu.A2 + 0x32, (ushort)0x0);
        cpu.V0 = cpu.V0 - cpu.V1;
        mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x7C);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x7C, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x7C);
        // +0x7C was reset to 0 when the previous phase ended. Calls that bring it to 1 through
        // 0x60 continue, and the call that brings it to 0x61 (97) destroys the entity.
        cpu.V0 = (cpu.V0 < 0x61u) ? 1u : 0u;
        if (cpu.V0 != 0x0u) goto L_801BD364;
    // Hands the entity in A0 to the routine at 0x801B9DD4, then leaves through the normal unwind.
    L_Destroy:
        cpu.A0 = cpu.S1;
        cpu.RA = 0x801BD26C;
        Dispatcher.Call(cpu, memory, 0x801B9DD4);
        goto L_Return;

    // Reached with A2 at a node whose +0x32 was 8. The node is turned into a 12x12 quad at a
    // table-chosen offset from the entity, with texture fields set and all twelve group bytes at
    // 0x80.
    L_Sparkle:
        Interrupts.Poll(cpu, memory);
        cpu.V0 = 0x1A;
        mem.WriteU16(cpu.A2 + 0x1A, (ushort)cpu.V0);
        cpu.V0 = 0x1B1;
        mem.WriteU16(cpu.A2 + 0xE, (ushort)cpu.V0);
        cpu.V0 = 0x10;
        mem.WriteU8(cpu.A2 + 0x30, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x18, (byte)cpu.V0);
        cpu.V0 = 0x50;
        mem.WriteU8(cpu.A2 + 0x19, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0xD, (byte)cpu.V0);
        cpu.V0 = 0x60;
        mem.WriteU8(cpu.A2 + 0x24, (byte)0);
        mem.WriteU8(cpu.A2 + 0xC, (byte)0);
        mem.WriteU8(cpu.A2 + 0x31, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x25, (byte)cpu.V0);
        // The index is +0x82 & 7, so eight offset pairs repeat in turn. The offsets are read from
        // halfword tables at 0x80180FE8 (added to +0x2) and 0x80180FF8 (added to +0x6). The quad
        // then spans ±6 around the resulting point: for +0x2 = 0x80 and a table value of 4, x runs
        // from 0x7E to 0x8A.
        cpu.V1 = mem.ReadU16(cpu.S1 + 0x82);
        cpu.S0 = mem.ReadU16(cpu.S1 + 0x2);
        cpu.V1 = cpu.V1 & 0x7;
        cpu.V1 = cpu.V1 << 1;
        cpu.At = 0x80180000;
        cpu.At = cpu.At + cpu.V1;
        cpu.V0 = mem.ReadU16(cpu.At + 0xFE8);
        cpu.V0 = cpu.S0 + cpu.V0;
        cpu.A0 = cpu.V0 - 0x6;
        cpu.V0 = cpu.V0 + 0x6;
        mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.A0);
        mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.A0);
        mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.V0);
        mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.V0);
        cpu.S0 = mem.ReadU16(cpu.S1 + 0x6);
        cpu.At = 0x80180000;
        cpu.At = cpu.At + cpu.V1;
        cpu.V1 = mem.ReadU16(cpu.At + 0xFF8);
        cpu.V0 = 0x80;
        mem.WriteU8(cpu.A2 + 0x28, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x1C, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x10, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x4, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x29, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x1D, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x11, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x5, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x2A, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x1E, (byte)cpu.V0);
        cpu.V1 = cpu.S0 + cpu.V1;
        cpu.A0 = cpu.V1 - 0x6;
        cpu.V1 = cpu.V1 + 0x6;
        mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.A0);
        mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.A0);
        mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.V1);
        mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.V1);
        mem.WriteU8(cpu.A2 + 0x12, (byte)cpu.V0);
        mem.WriteU8(cpu.A2 + 0x6, (byte)cpu.V0);
        cpu.V0 = 0x7F;
        mem.WriteU16(cpu.A2 + 0x26, (ushort)cpu.V0);
        // Byte +0x13 is reset to 0 as the age counter used by the fade loop. Setting +0x32 to 0x37
        // takes the node out of the free pool.
        cpu.V0 = 0x37;
        mem.WriteU8(cpu.A2 + 0x13, (byte)0);
        mem.WriteU16(cpu.A2 + 0x32, (ushort)cpu.V0);
        goto L_SparkleDone;

    // Shared tail. Only steps 0 and 1 blink the entity and spawn new quads. Later steps jump
    // straight to the fade loop, so quads already alive keep fading while no new ones appear.
    L_801BD364:
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x2C);
        cpu.V0 = (cpu.V0 < 0x2u) ? 1u : 0u;
        if (cpu.V0 == 0x0u) goto L_UpdateSparkles;
        cpu.A1 = 0x80040000;
        // BlinkItem_bo4 receives the entity in A0 and the halfword at 0x8003C998 in A1.
        cpu.A1 = mem.ReadU16(cpu.A1 - 0x3668);
        cpu.A0 = cpu.S1;
        cpu.RA = 0x801BD388;
        BlinkItem_bo4(cpu, memory);
        cpu.V0 = mem.ReadU32(cpu.S1 + 0x64);
        // Three link hops from the head reach its third successor, where the spawn search begins.
        cpu.A3 = 0x2;
        cpu.V1 = cpu.V0 << 1;
        cpu.V1 = cpu.V1 + cpu.V0;
        cpu.V1 = cpu.V1 << 2;
        cpu.V1 = cpu.V1 + cpu.V0;
        cpu.V1 = cpu.V1 << 2;
        cpu.V0 = 0x80080000;
        cpu.V0 = cpu.V0 + 0x6FEC;
        cpu.A2 = cpu.V1 + cpu.V0;
        do
        {
            Interrupts.Poll(cpu, memory);
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            cpu.A3 = cpu.A3 - 0x1;
        } while ((int)cpu.A3 >= 0x0);
        // +0x80 is a spawn countdown. After a spawn attempt it is set to 4, and the next four
        // calls only decrement it, so at most one quad is spawned every five calls.
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x80);
        if (cpu.V0 != 0x0u)
        {
            cpu.A3 = 0;
            cpu.V0 = mem.ReadU16(cpu.S1 + 0x80);
            cpu.V0 = cpu.V0 - 0x1;
            mem.WriteU16(cpu.S1 + 0x80, (ushort)cpu.V0);
            goto L_UpdateSparkles;
        }
        cpu.A3 = 0;
        cpu.V1 = 0x8;
        // Checks at most four nodes for +0x32 == 8 and spawns in the first one found. If none is
        // free, nothing is spawned.
        do
        {
            Interrupts.Poll(cpu, memory);
            cpu.V0 = mem.ReadU16(cpu.A2 + 0x32);
            if (cpu.V0 == cpu.V1)
            {
                cpu.A3 = cpu.A3 + 0x1;
                goto L_Sparkle;
            }
            cpu.A3 = cpu.A3 + 0x1;
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            cpu.V0 = ((int)cpu.A3 < 0x4) ? 1u : 0u;
        } while (cpu.V0 != 0x0u);
    // Runs after a spawn and also when no free node was found. In both cases the countdown is
    // reset and the offset index at +0x82 advances.
    L_SparkleDone:
        cpu.V0 = mem.ReadU16(cpu.S1 + 0x82);
        cpu.V1 = 0x4;
        mem.WriteU16(cpu.S1 + 0x80, (ushort)cpu.V1);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S1 + 0x82, (ushort)cpu.V0);
    // Fades every live node from the head's third successor to the end of the list. Nodes marked 8
    // are skipped.
    L_UpdateSparkles:
        cpu.V0 = mem.ReadU32(cpu.S1 + 0x64);
        cpu.A3 = 0x2;
        cpu.V1 = cpu.V0 << 1;
        cpu.V1 = cpu.V1 + cpu.V0;
        cpu.V1 = cpu.V1 << 2;
        cpu.V1 = cpu.V1 + cpu.V0;
        cpu.V1 = cpu.V1 << 2;
        cpu.V0 = 0x80080000;
        cpu.V0 = cpu.V0 + 0x6FEC;
        cpu.A2 = cpu.V1 + cpu.V0;
        do
        {
            Interrupts.Poll(cpu, memory);
            cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            cpu.A3 = cpu.A3 - 0x1;
        } while ((int)cpu.A3 >= 0x0);
        if (cpu.A2 == 0x0u)
        {
            cpu.A3 = 0x8;
        }
        else
        {
            cpu.A3 = 0x8;
            do
            {
                Interrupts.Poll(cpu, memory);
                cpu.V0 = mem.ReadU16(cpu.A2 + 0x32);
                if (cpu.V0 != cpu.A3)
                {
                    cpu.V0 = mem.ReadU8(cpu.A2 + 0x13);
                    cpu.V0 = cpu.V0 & 0x3;
                    // When +0x13 & 3 is nonzero, which is three calls out of four, two halfwords
                    // drop by 1 and their old values are copied to +0xA and +0x22. On the fourth
                    // call the quad narrows by one on each side and its +0x2E/+0x22 pair drops by
                    // 2.
                    if (cpu.V0 != 0x0u)
                    {
                        cpu.V1 = mem.ReadU16(cpu.A2 + 0x16);
                        cpu.A0 = mem.ReadU16(cpu.A2 + 0x2E);
                        cpu.V0 = cpu.V1 - 0x1;
                        mem.WriteU16(cpu.A2 + 0x16, (ushort)cpu.V0);
                        cpu.V0 = cpu.A0 - 0x1;
                        mem.WriteU16(cpu.A2 + 0xA, (ushort)cpu.V1);
                        mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.V0);
                        mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.A0);
                    }
                    else
                    {
                        cpu.V0 = mem.ReadU16(cpu.A2 + 0x2E);
                        cpu.V1 = mem.ReadU16(cpu.A2 + 0x20);
                        cpu.A0 = mem.ReadU16(cpu.A2 + 0x2C);
                        cpu.V0 = cpu.V0 - 0x2;
                        mem.WriteU16(cpu.A2 + 0x2E, (ushort)cpu.V0);
                        mem.WriteU16(cpu.A2 + 0x22, (ushort)cpu.V0);
                        cpu.V0 = cpu.V1 + 0x1;
                        mem.WriteU16(cpu.A2 + 0x20, (ushort)cpu.V0);
                        cpu.V0 = cpu.A0 - 0x1;
                        mem.WriteU16(cpu.A2 + 0x8, (ushort)cpu.V1);
                        mem.WriteU16(cpu.A2 + 0x2C, (ushort)cpu.V0);
                        mem.WriteU16(cpu.A2 + 0x14, (ushort)cpu.A0);
                    }
                    // Each of the twelve group bytes drops by 6 per call, and the age at +0x13
                    // rises by 1.
                    cpu.V1 = mem.ReadU8(cpu.A2 + 0x28);
                    cpu.A0 = mem.ReadU8(cpu.A2 + 0x29);
                    cpu.V0 = mem.ReadU8(cpu.A2 + 0x13);
                    cpu.V1 = cpu.V1 - 0x6;
                    cpu.V0 = cpu.V0 + 0x1;
                    mem.WriteU8(cpu.A2 + 0x13, (byte)cpu.V0);
                    cpu.V0 = mem.ReadU8(cpu.A2 + 0x2A);
                    cpu.A1 = mem.ReadU8(cpu.A2 + 0x13);
                    cpu.A0 = cpu.A0 - 0x6;
                    mem.WriteU8(cpu.A2 + 0x28, (byte)cpu.V1);
                    mem.WriteU8(cpu.A2 + 0x1C, (byte)cpu.V1);
                    mem.WriteU8(cpu.A2 + 0x10, (byte)cpu.V1);
                    mem.WriteU8(cpu.A2 + 0x4, (byte)cpu.V1);
                    mem.WriteU8(cpu.A2 + 0x29, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x1D, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x11, (byte)cpu.A0);
                    mem.WriteU8(cpu.A2 + 0x5, (byte)cpu.A0);
                    cpu.V0 = cpu.V0 - 0x6;
                    // Once the age reaches 0x11, +0x32 is set back to 8 and the node returns to
                    // the free pool. That happens on the 17th call after the spawn, when a byte
                    // that started at 0x80 has dropped to 0x80 - 102 = 0x1A.
                    cpu.A1 = (cpu.A1 < 0x11u) ? 1u : 0u;
                    mem.WriteU8(cpu.A2 + 0x2A, (byte)cpu.V0);
                    mem.WriteU8(cpu.A2 + 0x1E, (byte)cpu.V0);
                    mem.WriteU8(cpu.A2 + 0x12, (byte)cpu.V0);
                    if (cpu.A1 != 0x0u)
                    {
                        mem.WriteU8(cpu.A2 + 0x6, (byte)cpu.V0);
                    }
                    else
                    {
                        mem.WriteU8(cpu.A2 + 0x6, (byte)cpu.V0);
                        mem.WriteU16(cpu.A2 + 0x32, (ushort)cpu.A3);
                    }
                }
                cpu.A2 = mem.ReadU32(cpu.A2 + 0x0);
            } while (cpu.A2 != 0x0u);
        }
    // Restores each register from the slot where the prologue stored it and releases the 0x50-byte
    // frame.
    L_Return:
        cpu.RA = mem.ReadU32(cpu.SP + 0x48);
        cpu.S5 = mem.ReadU32(cpu.SP + 0x44);
        cpu.S4 = mem.ReadU32(cpu.SP + 0x40);
        cpu.S3 = mem.ReadU32(cpu.SP + 0x3C);
        cpu.S2 = mem.ReadU32(cpu.SP + 0x38);
        cpu.S1 = mem.ReadU32(cpu.SP + 0x34);
        cpu.S0 = mem.ReadU32(cpu.SP + 0x30);
        cpu.SP += 0x50;
        return;

    // This handler and those after it address entity fields through S0 instead of S1. After
    // InitializeEntity_bo4, the flag word at +0x34 gets bit 0x10000 set and bit 0x8000000 toggled.
    L_801BD6D4:
        cpu.A0 = 0x80180000;
        cpu.A0 = cpu.A0 + 0x3B0;
        cpu.RA = 0x801BD6E4;
        InitializeEntity_bo4(cpu, memory);
        cpu.V1 = 0x10000;
        cpu.V0 = mem.ReadU32(cpu.S0 + 0x34);
        cpu.A0 = mem.ReadU16(cpu.S0 + 0x30);
        cpu.V0 = cpu.V0 | cpu.V1;
        cpu.V1 = 0x8000000;
        cpu.V0 = cpu.V0 ^ cpu.V1;
        // A zero +0x30 is replaced by 0x60. The last handler compares its call count against this
        // value.
        if (cpu.A0 != 0x0u)
        {
            mem.WriteU32(cpu.S0 + 0x34, cpu.V0);
        }
        else
        {
            mem.WriteU32(cpu.S0 + 0x34, cpu.V0);
            cpu.V0 = 0x60;
            mem.WriteU16(cpu.S0 + 0x30, (ushort)cpu.V0);
        }
        // Requests nodes from the same routine at 0x8003C7B8, with A1 = 3 this time. A result of
        // -1 sets the step to 0, so the next call tries again.
        cpu.A0 = 0x4;
        cpu.V0 = 0x80040000;
        cpu.V0 = mem.ReadU32(cpu.V0 - 0x3848);
        cpu.A1 = 0x3;
        cpu.RA = 0x801BD724;
        Dispatcher.Call(cpu, memory, cpu.V0);
        cpu.V0 = cpu.V0 << 16;
        cpu.A0 = (uint)((int)cpu.V0 >> 16);
        cpu.V0 = 0xFFFFFFFF;
        if (cpu.A0 == cpu.V0)
        {
            cpu.V0 = cpu.A0 << 1;
            mem.WriteU16(cpu.S0 + 0x2C, (ushort)0x0);
            goto L_Exit;
        }
        cpu.V0 = cpu.A0 << 1;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.A0;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 0x80080000;
        cpu.V1 = cpu.V1 + 0x6FEC;
        cpu.A1 = cpu.V0 + cpu.V1;
        // Stores the index at +0x64, sets bit 0x800000, and writes 8 to +0x32 on every node of the
        // new list.
        cpu.V0 = mem.ReadU32(cpu.S0 + 0x34);
        cpu.V1 = 0x800000;
        mem.WriteU32(cpu.S0 + 0x64, cpu.A0);
        cpu.V0 = cpu.V0 | cpu.V1;
        if (cpu.A1 == 0x0u)
        {
            mem.WriteU32(cpu.S0 + 0x34, cpu.V0);
        }
        else
        {
            mem.WriteU32(cpu.S0 + 0x34, cpu.V0);
            cpu.V0 = 0x8;
            do
            {
                Interrupts.Poll(cpu, memory);
                mem.WriteU16(cpu.A1 + 0x32, (ushort)cpu.V0);
                cpu.A1 = mem.ReadU32(cpu.A1 + 0x0);
            } while (cpu.A1 != 0x0u);
        }
        // The 32-bit +0x7C is used as a byte pointer here. Its first two bytes are copied into the
        // halfwords +0x80 and +0x82, and the pointer advances by 2 to reach the text that follows.
        cpu.A0 = mem.ReadU32(cpu.S0 + 0x7C);
        cpu.V0 = mem.ReadU8(cpu.A0 + 0x0);
        mem.WriteU16(cpu.S0 + 0x80, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU32(cpu.S0 + 0x7C);
        cpu.V1 = mem.ReadU8(cpu.A0 + 0x1);
        cpu.V0 = cpu.V0 + 0x2;
        mem.WriteU32(cpu.S0 + 0x7C, cpu.V0);
        mem.WriteU16(cpu.S0 + 0x82, (ushort)cpu.V1);
        goto L_Exit;

    // Clears a rectangle at x = 0, y = 0x180, width 0x40, with height taken from +0x82. The list
    // is then laid out as a box centred on the entity's halfwords at +0x2 and +0x6, using half of
    // +0x80 and half of +0x82 as the extents.
    L_801BD7B8:
        cpu.A0 = cpu.SP + 0x20;
        cpu.A1 = 0;
        cpu.A2 = 0;
        cpu.V0 = 0x180;
        mem.WriteU16(cpu.SP + 0x22, (ushort)cpu.V0);
        cpu.V0 = 0x40;
        mem.WriteU16(cpu.SP + 0x20, (ushort)0x0);
        mem.WriteU16(cpu.SP + 0x24, (ushort)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x82);
        cpu.A3 = 0;
        mem.WriteU16(cpu.SP + 0x26, (ushort)cpu.V0);
        cpu.RA = 0x801BD7E8;
        SoTN_main.ClearImage(cpu, memory);
        cpu.V1 = mem.ReadU32(cpu.S0 + 0x64);
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V1 = 0x80080000;
        cpu.V1 = cpu.V1 + 0x6FEC;
        cpu.A1 = cpu.V0 + cpu.V1;
        if (cpu.A1 == 0x0u)
        {
            cpu.A2 = 0;
        }
        else
        {
            cpu.A2 = 0;
            cpu.A0 = 0x80;
            while (true)
            {
                Interrupts.Poll(cpu, memory);
                // The head is placed at (+0x2 - +0x80/2, +0x6 - +0x82/2), with texture size bytes
                // taken from the low bytes of +0x80 and +0x82 and +0x32 = 8. For +0x2 = 0x80 and
                // +0x80 = 0x40, x is 0x60.
                if (cpu.A2 == 0x0u)
                {
                    cpu.V0 = 0x3;
                    cpu.V0 = 0x6;
                    mem.WriteU8(cpu.A1 + 0x7, (byte)cpu.V0);
                    cpu.V0 = 0x10;
                    mem.WriteU16(cpu.A1 + 0x1A, (ushort)cpu.V0);
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x80);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x2);
                    cpu.V0 = cpu.V0 >> 1;
                    cpu.V1 = cpu.V1 - cpu.V0;
                    mem.WriteU16(cpu.A1 + 0x8, (ushort)cpu.V1);
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x82);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x6);
                    mem.WriteU8(cpu.A1 + 0xC, (byte)0);
                    mem.WriteU8(cpu.A1 + 0xD, (byte)cpu.A0);
                    cpu.V0 = cpu.V0 >> 1;
                    cpu.V1 = cpu.V1 - cpu.V0;
                    mem.WriteU16(cpu.A1 + 0xA, (ushort)cpu.V1);
                    cpu.V0 = mem.ReadU8(cpu.S0 + 0x80);
                    mem.WriteU8(cpu.A1 + 0x18, (byte)cpu.V0);
                    cpu.V1 = mem.ReadU8(cpu.S0 + 0x82);
                    cpu.V0 = 0x1A1;
                    mem.WriteU16(cpu.A1 + 0xE, (ushort)cpu.V0);
                    cpu.V0 = 0x1FD;
                    mem.WriteU16(cpu.A1 + 0x26, (ushort)cpu.V0);
                    cpu.V0 = 0x8;
                    mem.WriteU16(cpu.A1 + 0x32, (ushort)cpu.V0);
                    mem.WriteU8(cpu.A1 + 0x19, (byte)cpu.V1);
                }
                else
                {
                    // Every later node spans 4 pixels wider than the box on both sides. For +0x2 =
                    // 0x80 and +0x80 = 0x40, that is 0x5C to 0xA4. All four of its halfword pairs
                    // share one y value, so the node starts with zero height.
                    cpu.V0 = 0x3;
                    mem.WriteU8(cpu.A1 + 0x7, (byte)cpu.V0);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x80);
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x2);
                    cpu.V1 = cpu.V1 >> 1;
                    cpu.V0 = cpu.V0 - cpu.V1;
                    cpu.V0 = cpu.V0 - 0x4;
                    mem.WriteU16(cpu.A1 + 0x20, (ushort)cpu.V0);
                    mem.WriteU16(cpu.A1 + 0x8, (ushort)cpu.V0);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x80);
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x2);
                    mem.WriteU8(cpu.A1 + 0x28, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x1C, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x10, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x4, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x29, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x1D, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x11, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x5, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x2A, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x1E, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x12, (byte)0);
                    mem.WriteU8(cpu.A1 + 0x6, (byte)0);
                    cpu.V1 = cpu.V1 >> 1;
                    cpu.V0 = cpu.V0 + cpu.V1;
                    cpu.V0 = cpu.V0 + 0x4;
                    mem.WriteU16(cpu.A1 + 0x2C, (ushort)cpu.V0);
                    mem.WriteU16(cpu.A1 + 0x14, (ushort)cpu.V0);
                    // Node 1 sits 4 above the box top and fills the byte column at
                    // +0x6/+0x12/+0x1E/+0x2A. Nodes from 2 on sit 4 below the box bottom and fill
                    // +0x5/+0x11/+0x1D/+0x29. For +0x6 = 0x70 and +0x82 = 0x10, these positions
                    // are 0x64 and 0x7C.
                    cpu.V0 = 0x1;
                    if (cpu.A2 == cpu.V0)
                    {
                        cpu.V1 = mem.ReadU16(cpu.S0 + 0x82);
                        cpu.V0 = mem.ReadU16(cpu.S0 + 0x6);
                        mem.WriteU8(cpu.A1 + 0x2A, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x1E, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x12, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x6, (byte)cpu.A0);
                        cpu.V1 = cpu.V1 >> 1;
                        cpu.V0 = cpu.V0 - cpu.V1;
                        cpu.V0 = cpu.V0 - 0x4;
                    }
                    else
                    {
                        cpu.V1 = mem.ReadU16(cpu.S0 + 0x82);
                        cpu.V0 = mem.ReadU16(cpu.S0 + 0x6);
                        mem.WriteU8(cpu.A1 + 0x29, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x1D, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x11, (byte)cpu.A0);
                        mem.WriteU8(cpu.A1 + 0x5, (byte)cpu.A0);
                        cpu.V1 = cpu.V1 >> 1;
                        cpu.V0 = cpu.V0 + cpu.V1;
                        cpu.V0 = cpu.V0 + 0x4;
                    }
                    mem.WriteU16(cpu.A1 + 0x2E, (ushort)cpu.V0);
                    mem.WriteU16(cpu.A1 + 0x22, (ushort)cpu.V0);
                    mem.WriteU16(cpu.A1 + 0x16, (ushort)cpu.V0);
                    mem.WriteU16(cpu.A1 + 0xA, (ushort)cpu.V0);
                    cpu.V0 = 0x1FC;
                    mem.WriteU16(cpu.A1 + 0x26, (ushort)cpu.V0);
                    cpu.V0 = 0x11;
                    mem.WriteU16(cpu.A1 + 0x32, (ushort)cpu.V0);
                }
                cpu.A1 = mem.ReadU32(cpu.A1 + 0x0);
                if (cpu.A1 == 0x0u) break;
                cpu.A2 = cpu.A2 + 0x1;
            }
            cpu.A2 = cpu.A2 + 0x1;
        }
        // Advances the step after one pass over the list.
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x2C);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S0 + 0x2C, (ushort)cpu.V0);
        goto L_Exit;

    // Zeroes (+0x80 / 2) * +0x82 bytes of the scratch buffer at 0x8007EFE4. For 0x40 by 0x10 that
    // is 32 * 16 = 512 bytes. A product of zero or less skips the loop.
    L_801BD994:
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x80);
        cpu.V1 = mem.ReadU16(cpu.S0 + 0x82);
        cpu.V0 = cpu.V0 >> 1;
        product = (long)(int)cpu.V0 * (long)(int)cpu.V1;
        cpu.LO = (uint)product;
        cpu.HI = (uint)(product >> 32);
        cpu.S2 = 0x80080000;
        cpu.S2 = cpu.S2 - 0x101C;
        cpu.S1 = cpu.S2;
        cpu.A0 = mem.ReadU32(cpu.S0 + 0x7C);
        cpu.A2 = 0;
        cpu.V0 = cpu.LO;
        if ((int)cpu.V0 <= 0x0)
        {
            mem.WriteU16(cpu.SP + 0x28, (ushort)0x0);
        }
        else
        {
            mem.WriteU16(cpu.SP + 0x28, (ushort)0x0);
            while (true)
            {
                Interrupts.Poll(cpu, memory);
                mem.WriteU8(cpu.S1 + 0x0, (byte)0);
                cpu.V0 = mem.ReadU16(cpu.S0 + 0x80);
                cpu.V1 = mem.ReadU16(cpu.S0 + 0x82);
                cpu.V0 = cpu.V0 >> 1;
                product = (long)(int)cpu.V0 * (long)(int)cpu.V1;
                cpu.LO = (uint)product;
                cpu.HI = (uint)(product >> 32);
                cpu.A2 = cpu.A2 + 0x1;
                cpu.V0 = cpu.LO;
                cpu.V0 = ((int)cpu.A2 < (int)cpu.V0) ? 1u : 0u;
                if (cpu.V0 == 0x0u) break;
                cpu.S1 = cpu.S1 + 0x1;
            }
            cpu.S1 = cpu.S1 + 0x1;
            cpu.S1 = cpu.S2;
        }
        // S3 = 1 is the line-break code in the text. Byte 0 ends the text, and every other byte is
        // drawn by BlitChar_bo4.
        cpu.S3 = 0x1;
        while (true)
        {
            Interrupts.Poll(cpu, memory);
            cpu.V0 = mem.ReadU8(cpu.A0 + 0x0);
            if (cpu.V0 == 0x0u)
            {
                cpu.A1 = 0;
                break;
            }
            cpu.A1 = 0;
            // A line break resets the halfword at SP+0x28 and moves the destination to S2 + +0x80
            // * 8, which is 16 strides of +0x80/2 bytes. The offset is computed from the buffer
            // start each time, not from the current position.
            if (cpu.V0 != cpu.S3)
            {
                cpu.A1 = cpu.SP + 0x28;
            }
            else
            {
                cpu.A1 = cpu.SP + 0x28;
                cpu.V0 = mem.ReadU16(cpu.S0 + 0x80);
                cpu.A0 = cpu.A0 + 0x1;
                mem.WriteU16(cpu.SP + 0x28, (ushort)0x0);
                cpu.V0 = cpu.V0 << 3;
                cpu.S1 = cpu.S2 + cpu.V0;
                continue;
            }
            // BlitChar_bo4 receives the text pointer, the halfword at SP+0x28, the current
            // destination and a stride of +0x80/2, and returns the next text pointer in V0.
            cpu.A3 = mem.ReadU16(cpu.S0 + 0x80);
            cpu.A2 = cpu.S1;
            cpu.A3 = cpu.A3 >> 1;
            cpu.RA = 0x801BDA34;
            BlitChar_bo4(cpu, memory);
            cpu.A0 = cpu.V0;
        }
        // Uploads the buffer with 0x180, the width +0x80 and the height +0x82 as the stack
        // arguments at SP+0x10, +0x14 and +0x18, then moves to the next step through L_NextStep.
        cpu.A0 = cpu.S2;
        cpu.V0 = 0x180;
        mem.WriteU32(cpu.SP + 0x10, cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x80);
        cpu.A2 = 0;
        mem.WriteU32(cpu.SP + 0x14, cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x82);
        cpu.A3 = 0;
        mem.WriteU32(cpu.SP + 0x18, cpu.V0);
        cpu.RA = 0x801BDA64;
        SoTN_main.LoadTPage(cpu, memory);
        goto L_NextStep;

    // Unfolds the two edge nodes toward each other over eight calls, counted by +0x86.
    L_801BDA6C:
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x86);
        cpu.V1 = mem.ReadU32(cpu.S0 + 0x64);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S0 + 0x86, (ushort)cpu.V0);
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.At = 0x80080000;
        cpu.At = cpu.At + cpu.V0;
        cpu.A1 = mem.ReadU32(cpu.At + 0x6FEC);
        if (cpu.A1 == 0x0u)
        {
            cpu.A2 = 0;
        }
        else
        {
            cpu.A2 = 0;
            while (true)
            {
                Interrupts.Poll(cpu, memory);
                if (cpu.A2 == 0x0u)
                {
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x82);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x86);
                    cpu.V0 = cpu.V0 + 0x8;
                    // The distance is ((+0x82 + 8) * k) / 8 for call number k, measured from a
                    // fixed edge each time, so it does not accumulate. For height 0x10 it is 3k,
                    // which reaches 24 at k = 8. Node 1's lower pair moves from 0x64 to 0x7C,
                    // exactly spanning the box from the top edge to the bottom edge.
                    product = (long)(int)cpu.V0 * (long)(int)cpu.V1;
                    cpu.LO = (uint)product;
                    cpu.HI = (uint)(product >> 32);
                    cpu.V0 = cpu.LO;
                    // Adding 7 before an arithmetic shift by 3 makes a negative product round
                    // toward zero, the same as a signed division by 8.
                    if ((int)cpu.V0 < 0x0)
                    {
                        cpu.V0 = cpu.V0 + 0x7;
                    }
                    cpu.V0 = (uint)((int)cpu.V0 >> 3);
                    cpu.V1 = mem.ReadU16(cpu.A1 + 0xA);
                    cpu.A0 = mem.ReadU8(cpu.A1 + 0x12);
                    cpu.V1 = cpu.V1 + cpu.V0;
                    cpu.A0 = cpu.A0 - 0x10;
                    mem.WriteU16(cpu.A1 + 0x2E, (ushort)cpu.V1);
                    mem.WriteU16(cpu.A1 + 0x22, (ushort)cpu.V1);
                    mem.WriteU8(cpu.A1 + 0x12, (byte)cpu.A0);
                    mem.WriteU8(cpu.A1 + 0x6, (byte)cpu.A0);
                }
                else
                {
                    cpu.V0 = mem.ReadU16(cpu.S0 + 0x82);
                    cpu.V1 = mem.ReadU16(cpu.S0 + 0x86);
                    cpu.V0 = cpu.V0 + 0x8;
                    product = (long)(int)cpu.V0 * (long)(int)cpu.V1;
                    cpu.LO = (uint)product;
                    cpu.HI = (uint)(product >> 32);
                    cpu.V0 = cpu.LO;
                    if ((int)cpu.V0 < 0x0)
                    {
                        cpu.V0 = cpu.V0 + 0x7;
                    }
                    cpu.V0 = (uint)((int)cpu.V0 >> 3);
                    cpu.V1 = mem.ReadU16(cpu.A1 + 0x22);
                    cpu.A0 = mem.ReadU8(cpu.A1 + 0x29);
                    cpu.V1 = cpu.V1 - cpu.V0;
                    cpu.A0 = cpu.A0 - 0x10;
                    mem.WriteU16(cpu.A1 + 0x16, (ushort)cpu.V1);
                    mem.WriteU16(cpu.A1 + 0xA, (ushort)cpu.V1);
                    mem.WriteU8(cpu.A1 + 0x29, (byte)cpu.A0);
                    mem.WriteU8(cpu.A1 + 0x1D, (byte)cpu.A0);
                }
                cpu.A1 = mem.ReadU32(cpu.A1 + 0x0);
                if (cpu.A1 == 0x0u) break;
                cpu.A2 = cpu.A2 + 0x1;
            }
            cpu.A2 = cpu.A2 + 0x1;
        }
        // The step advances only on the call where +0x86 reaches 8. By then each edge node's byte
        // column has dropped by 8 * 0x10, from 0x80 to 0.
        cpu.V1 = mem.ReadU16(cpu.S0 + 0x86);
        cpu.V0 = 0x8;
        if (cpu.V1 != cpu.V0) goto L_Exit;
    // Clears +0x86 so the next counting handler starts from zero, then advances the step.
    L_NextStep:
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x2C);
        mem.WriteU16(cpu.S0 + 0x86, (ushort)0x0);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S0 + 0x2C, (ushort)cpu.V0);
        goto L_Exit;

    // Clears +0x32 on the head node on every call. The address 0x8008701E + index*52 is the head's
    // +0x32.
    L_801BDB70:
        cpu.V1 = mem.ReadU32(cpu.S0 + 0x64);
        cpu.V0 = cpu.V1 << 1;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.V0 = cpu.V0 + cpu.V1;
        cpu.V0 = cpu.V0 << 2;
        cpu.At = 0x80080000;
        cpu.At = cpu.At + cpu.V0;
        mem.WriteU16(cpu.At + 0x701E, (ushort)0x0);
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x86);
        cpu.V0 = cpu.V0 + 0x1;
        mem.WriteU16(cpu.S0 + 0x86, (ushort)cpu.V0);
        cpu.V1 = mem.ReadU16(cpu.S0 + 0x86);
        cpu.V0 = mem.ReadU16(cpu.S0 + 0x30);
        // Counts calls in +0x86 and destroys the entity through 0x801B9DD4 once that count exceeds
        // +0x30. With the default +0x30 = 0x60, this happens on the call that brings the count to
        // 0x61.
        cpu.V0 = (cpu.V0 < cpu.V1) ? 1u : 0u;
        if (cpu.V0 != 0x0u)
        {
            cpu.A0 = cpu.S0;
            cpu.RA = 0x801BDBC8;
            Dispatcher.Call(cpu, memory, 0x801B9DD4);
        }
    L_Exit:
        cpu.RA = mem.ReadU32(cpu.SP + 0x48);
        cpu.S3 = mem.ReadU32(cpu.SP + 0x44);
        cpu.S2 = mem.ReadU32(cpu.SP + 0x40);
        cpu.S1 = mem.ReadU32(cpu.SP + 0x3C);
        cpu.S0 = mem.ReadU32(cpu.SP + 0x38);
        cpu.SP += 0x50;
    }
}
