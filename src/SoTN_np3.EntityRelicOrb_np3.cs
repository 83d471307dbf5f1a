/*
 * Runs one update of an entity whose step number, a halfword at offset 0x2C of the entity record,
 * selects a handler through a table of code addresses at 0x801B1FB0. Steps that land on known
 * addresses run local routines, and any other address is called through Dispatcher. Orb steps
 * claim a slot and a chain of linked 52-byte primitive nodes, bob the entity up and down, collapse
 * the nodes on pickup, draw a name string into a pixel buffer, then grow, fade, show and finally
 * destroy the entity. Sparkle nodes are spawned and aged on every orb step. A second group of
 * handlers works on the entity held in S0 and drives a message box through setup, clear, text
 * drawing, opening and closing, ending with the entity's destruction.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_np3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_np3(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 0x50-byte stack frame and saves RA and S0 to S5 at fixed slots. RestoreFrame
        // reads the same slots back, so any change to this layout must be made in both places.
        c.SP -= 0x50u;
        mem.WriteU32(c.SP + 0x34u, c.S1);
        // S1 keeps the entity pointer passed in A0. Every orb handler addresses the entity fields
        // through S1.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x48u, c.RA);
        mem.WriteU32(c.SP + 0x44u, c.S5);
        mem.WriteU32(c.SP + 0x40u, c.S4);
        mem.WriteU32(c.SP + 0x3Cu, c.S3);
        mem.WriteU32(c.SP + 0x38u, c.S2);
        mem.WriteU32(c.SP + 0x30u, c.S0);
        // V0 gets the parameter halfword at +0x30 and V1 the current step at +0x2C. The low 15
        // bits of the parameter become the index in S4 that the orb handlers use.
        c.V0 = mem.ReadU16(c.S1 + 0x30u);
        c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
        // Step 0 skips the override check below and goes straight to the table with V0 set to 1.
        if (c.V1 == 0)
        {
            c.S4 = (uint)(c.V0 & 0x7FFFu);
            c.V0 = c.V1 < 10 ? 1u : 0u;
        }
        else
        {
            c.S4 = (uint)(c.V0 & 0x7FFFu);
            // For steps 1 to 4 the byte at +0x48 is checked. When it is non-zero, the step is
            // forced to 5.
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 < 10 ? 1u : 0u;
            }
            else
            {
                c.V0 = c.V1 < 10 ? 1u : 0u;
                c.V0 = mem.ReadU8(c.S1 + 0x48u);
                if (c.V0 == 0)
                {
                    c.V0 = 5u;
                }
                else
                {
                    // The forced step is written back and reread, so V1 holds 5 when the table
                    // index is formed below.
                    c.V0 = 5u;
                    mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S1 + 0x2Cu);
                }
                c.V0 = c.V1 < 10 ? 1u : 0u;
            }
        }
        // Steps of 10 and above skip the table and only run the sparkle update before returning.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            UpdateSparkles();
            RestoreFrame();
            return;
        }
        // Each table entry is a 4-byte code address at 0x801B1FB0 + step × 4. For example, step 3
        // reads the word at 0x801B1FBC.
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1FB0u);
        uint _entTableIdx = c.V0;
        // The loaded address is matched against the entry points of the local handlers, and each
        // handler returns through its own frame-restoring path.
        switch (_entTableIdx)
        {
            case 0x801BF224u:
                InitOrb();
                return;
            case 0x801BF3F4u:
                FloatOrb();
                return;
            case 0x801BF454u:
                CollectOrb();
                return;
            case 0x801BF614u:
                DrawRelicName();
                return;
            case 0x801BF6DCu:
                GrowNameBox();
                return;
            case 0x801BF78Cu:
                AnimateNameBox();
                return;
            case 0x801BF904u:
                ShowRelicName();
                return;
            case 0x801BFA64u:
                UpdateSparkles();
                RestoreFrame();
                return;
            case 0x801BFDE0u:
                InitMessageBox();
                return;
            case 0x801BFEC4u:
                ClearMessageBox();
                return;
            case 0x801C00A0u:
                DrawMessageText();
                return;
            case 0x801C0178u:
                OpenMessageBox();
                return;
            case 0x801C027Cu:
                CloseMessageBox();
                return;
        }
        // An address with no local match is called through Dispatcher with the current register
        // state.
        Dispatcher.Call(c, m, c.V0);
        return;

        // Returns early through DestroySelf when bit 0 of the flag byte at 0x80097964 + index is
        // set. Otherwise it initialises the entity, finds a free slot in a 31-entry halfword table
        // and requests a primitive index, then continues in PlaceOrb. When it finds no slot or
        // gets no index, it sets the step back to 0 so that the whole attempt runs again on the
        // next call.
        void InitOrb()
        {
            // Only the low 16 bits of the index from the parameter select the flag byte.
            c.V0 = (uint)(c.S4 & 0xFFFFu);
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 0x7964u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0)
            {
                DestroySelf();
                return;
            }
            // A0 points to 0x80180A48, the data InitializeEntity_np3 is given for this entity.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA48u;
            c.S0 = 0u;
            c.RA = 0x801BF254u;
            InitializeEntity_np3(c, m);
            // S5 is the base of the slot table at 0x801D33F4. FloatOrb and PlaceOrb write into it
            // through the same address.
            c.S5 = 0x801D0000u;
            c.S5 = c.S5 + 0x33F4u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S0 shifted left by 16 and then arithmetically right by 15 gives the
                // sign-extended slot number times two, the byte offset of a halfword entry.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = mem.ReadU16(c.V0);
                // A zero entry is free, so the search stops at the first one, leaving S0 as its
                // number.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 1u;
                    break;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // After 31 occupied entries S0 reaches 31 and the search ends with no free slot.
                c.V0 = (int)c.V0 < 31 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            // S3 holds the found slot number, or 31 when the table was full.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S3 < 31 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = 4u;
            }
            else
            {
                // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 7.
                // The result comes back in V0.
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 7u;
                c.RA = 0x801BF2B8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // The result is sign-extended into S2. A value of -1 means no index was given, and
                // any other value goes on to PlaceOrb.
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0)
                {
                    // V1 carries the 0x800000 flag bit that PlaceOrb ORs into the entity flags.
                    c.V1 = 0x00800000u;
                    PlaceOrb();
                    return;
                }
                c.V1 = 0x00800000u;
            }
            // Resets the step to 0 when no slot or no index was obtained.
            mem.WriteU16(c.S1 + 0x2Cu, 0);
            RestoreFrame();
        }

        // Records the primitive index and slot in the entity, marks the slot taken and calls a
        // routine with the position data from the relic record. It then sets up the node chain for
        // the orb and starts the bobbing motion.
        void PlaceOrb()
        {
            // The flags word at +0x34 gains the bit passed in V1. The primitive index goes to
            // +0x64 and the slot number to +0x8C.
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            mem.WriteU32(c.S1 + 0x64u, c.S2);
            mem.WriteU16(c.S1 + 0x8Cu, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            // Writing 0x10 into the slot entry makes later searches in InitOrb treat the slot as
            // taken.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x10u;
            mem.WriteU16(c.V0, (ushort)c.V1);
            // The record array is found through the pointer at 0x8003C850, using 16 bytes per
            // index. The halfwords at +8 and +0xA of the record become A0 and A1, and the slot
            // number becomes A2 for the call through the pointer at 0x8003C82C.
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x37B0u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 0x8u);
            c.A1 = mem.ReadU16(c.V0 + 0xAu);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S3;
            c.RA = 0x801BF324u;
            Dispatcher.Call(c, m, c.V0);
            // The shifts and adds give S2 × 52: 3S2, then 12S2, then 13S2, then 52S2. For example,
            // index 3 gives 156, which is node address 0x80087088.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            // A zero node address skips the chain setup entirely.
            if (c.A2 == 0)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                // The texture bytes come from the slot number. Bits 0 to 2 choose a 16-pixel
                // column and bits 3 to 4 a 32-pixel row offset. For slot 9 this gives u values
                // 0x11 and 0x1F and v values 0x91 and 0x9F.
                c.T3 = 8u;
                c.T2 = 0x1Au;
                c.T1 = c.S0 + 0x1D0u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 0x1u;
                c.A1 = c.V0 | 0xFu;
                c.V1 = c.V1 & 0x18u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81u;
                c.V1 = c.V1 | 0x8Fu;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only the first node gets the full set of size, coordinates and texture
                    // bytes, together with 6 at +0x32. Every later node only gets 8 at +0x32.
                    if (c.A3 == 0)
                    {
                        c.V0 = 6u;
                        mem.WriteU16(c.A2 + 0x1Au, (ushort)c.T2);
                        mem.WriteU16(c.A2 + 0xEu, (ushort)c.T1);
                        mem.WriteU8(c.A2 + 0x24u, (byte)c.T0);
                        mem.WriteU8(c.A2 + 0xCu, (byte)c.T0);
                        mem.WriteU8(c.A2 + 0x30u, (byte)c.A1);
                        mem.WriteU8(c.A2 + 0x18u, (byte)c.A1);
                        mem.WriteU8(c.A2 + 0x19u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0xDu, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x31u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x25u, (byte)c.V1);
                        mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 6u;
                        mem.WriteU16(c.A2 + 0x32u, (ushort)c.T3);
                    }
                    // Each node in the chain gets 0x7E at +0x26.
                    c.V0 = 0x7Eu;
                    mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    // The first word of each node is the link to the next node, and a zero link
                    // ends the walk.
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Sets the bobbing state. The halfword at +4 becomes 0x8000, the word at +0xC becomes
            // 0x4000, the countdown at +0x90 becomes 64 and the step at +0x94 becomes -0x200.
            c.V0 = 0xFFFF8000u;
            mem.WriteU16(c.S1 + 0x4u, (ushort)c.V0);
            c.V0 = 0x4000u;
            mem.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.S1 + 0x90u, (ushort)c.V0);
            c.V0 = 0xFFFFFE00u;
            mem.WriteU32(c.S1 + 0x94u, c.V0);
            UpdateSparkles();
            RestoreFrame();
        }

        // Adds the signed step at +0x94 to the word at +0xC on each call. Every 64 calls it resets
        // the countdown and negates the step, so starting from 0x4000 with -0x200 the value swings
        // to -0x4000 and back.
        void FloatOrb()
        {
            c.V0 = mem.ReadU32(c.S1 + 0xCu);
            c.V1 = mem.ReadU16(c.S1 + 0x90u);
            c.A0 = mem.ReadU32(c.S1 + 0x94u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
            c.V1 = c.V1 & 0xFFFFu;
            // When the decremented countdown reaches zero, it is reloaded with 64 and the
            // direction is flipped.
            if (c.V1 != 0)
            {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x94u);
                c.V1 = 0x40u;
                mem.WriteU16(c.S1 + 0x90u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 0x94u, c.V0);
            }
            // MoveEntity_np3 runs after the bob value is updated.
            c.RA = 0x801BF434u;
            MoveEntity_np3(c, m);
            // The claimed slot number is sign-extended from +0x8C and 0x10 is written into its
            // table entry again on every call, which keeps the slot marked as taken.
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x8Cu);
            c.V1 = 0x10u;
            c.V0 = c.V0 << 1;
            c.At = 0x801D0000u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 0x33F4u, (ushort)c.V1);
            UpdateSparkles();
            RestoreFrame();
        }

        // Calls a routine with the index and 0x2000. It then clears a 64 by 16 pixel area at (0,
        // 0x100) and rebuilds the first three nodes: one textured node and two solid nodes
        // collapsed to the point (0x80, 0xA7). Finally it advances the step.
        void CollectOrb()
        {
            // S0 keeps the 16-bit index for the call through the pointer at 0x8003C848.
            c.S0 = (uint)(c.S4 & 0xFFFFu);
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x37B8u);
            c.A1 = 0x2000u;
            c.RA = 0x801BF470u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 < 22 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = c.S0 < 20 ? 1u : 0u;
                c.A1 = 0u;
                if (c.V0 != 0)
                {
                    c.At = 0x80090000u;
                    c.At = c.At + c.S0;
                    c.V0 = mem.ReadU8(c.At + 0x7964u);
                    c.V0 = c.V0 ^ 0x2u;
                    c.At = 0x80090000u;
                    c.At = c.At + c.S0;
                    mem.WriteU8(c.At + 0x7964u, (byte)c.V0);
                }
            }
            // The rectangle on the stack at SP+32 holds x = 0, y = 0x100, width 0x40 and height
            // 0x10. ClearImage fills it with the colour from A1 to A3, all zero here.
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 0x100u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 0x10u;
            mem.WriteU16(c.SP + 32u, 0);
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801BF4E4u;
            SoTN_main.ClearImage(c, m);
            // A2 is the first node at 0x80086FEC + 52 × index. The loop covers exactly three
            // nodes, counted by A3 from 0 to 2.
            c.A3 = 0u;
            c.T0 = 0x10u;
            c.A0 = 0x80u;
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.A1 = 0xA7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                // Nodes 1 and 2 get type byte 3 at +7 and have all four vertices set to (0x80,
                // 0xA7). Their colours are cleared, and each node then gets one colour channel set
                // to 0x80.
                if (c.A3 != 0)
                {
                    c.V0 = 3u;
                    mem.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                    c.V0 = 1u;
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 0x16u, (ushort)c.A1);
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.A1);
                    mem.WriteU8(c.A2 + 0x28u, 0);
                    mem.WriteU8(c.A2 + 0x1Cu, 0);
                    mem.WriteU8(c.A2 + 0x10u, 0);
                    mem.WriteU8(c.A2 + 0x4u, 0);
                    mem.WriteU8(c.A2 + 0x29u, 0);
                    mem.WriteU8(c.A2 + 0x1Du, 0);
                    mem.WriteU8(c.A2 + 0x11u, 0);
                    mem.WriteU8(c.A2 + 0x5u, 0);
                    mem.WriteU8(c.A2 + 0x2Au, 0);
                    mem.WriteU8(c.A2 + 0x1Eu, 0);
                    mem.WriteU8(c.A2 + 0x12u, 0);
                    // Node 2 gets 0x80 in the colour bytes 0x5, 0x11, 0x1D and 0x29, and node 1
                    // gets it in 0x6, 0x12, 0x1E and 0x2A. Both nodes get 0x1FD at +0x26 and 0x11
                    // at +0x32.
                    if (c.A3 != c.V0)
                    {
                        mem.WriteU8(c.A2 + 0x6u, 0);
                        mem.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x5u, (byte)c.A0);
                    }
                    else
                    {
                        mem.WriteU8(c.A2 + 0x6u, 0);
                        mem.WriteU8(c.A2 + 0x2Au, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x1Eu, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x6u, (byte)c.A0);
                    }
                    c.V0 = 0x1FDu;
                    mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.V0 = 0x11u;
                }
                else
                {
                    // Node 0 gets type byte 6 at +7, x 0x10 and y 0xA0 at +8 and +0xA, and size
                    // 0x10 at +0x1A. It also gets texture bytes, 0x1A1 at +0xE, 0x1FE at +0x26 and
                    // 8 at +0x32.
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A2 + 0x7u, (byte)c.V0);
                    c.V0 = 0xA0u;
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = 0xF0u;
                    mem.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                    c.V0 = 0x1A1u;
                    mem.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                    c.V0 = 0x1FEu;
                    mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU16(c.A2 + 0x1Au, (ushort)c.T0);
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    mem.WriteU8(c.A2 + 0xCu, 0);
                    mem.WriteU8(c.A2 + 0xDu, 0);
                    mem.WriteU8(c.A2 + 0x19u, (byte)c.T0);
                }
                mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            }
            while (c.V0 != 0);
            // Advances the step so that the next call runs the following table entry.
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            UpdateSparkles();
            RestoreFrame();
        }

        // Clears a 0xC00-byte pixel buffer at 0x8007EFE4. It then draws two zero-terminated
        // strings into it with BlitChar_np3, first the one pointed to from 0x80181F40 and then the
        // name pointer from the relic record. The buffer is loaded with LoadTPage, the cursor
        // width is saved in the entity and the step advances.
        void DrawRelicName()
        {
            c.S0 = 0u;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x101Cu;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            c.A0 = mem.ReadU32(c.A0 + 0x1F40u);
            // A3 counts down from 0xBFF and the loop exits once it goes negative, so exactly 0xC00
            // bytes are zeroed.
            c.A3 = 0xBFFu;
            // The halfword at SP+40 is the cursor that BlitChar_np3 is given through A1. It starts
            // at 0.
            mem.WriteU16(c.SP + 40u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, 0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.SP + 40u, 0);
            // S2 = index × 16 is the byte offset of this index's 16-byte record.
            c.S2 = c.S4 << 4;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                // A non-zero byte is drawn with the buffer in A2 and 0xC0 in A3. Drawing continues
                // from the pointer the call leaves in V0.
                if (c.V0 != 0)
                {
                    c.A1 = c.SP + 40u;
                    c.A2 = c.S3;
                    c.A3 = 0xC0u;
                    c.RA = 0x801BF68Cu;
                    BlitChar_np3(c, m);
                    c.A0 = c.V0;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    // At a zero byte, S0 shows whether the second string has already been drawn.
                    // The first zero switches A0 to the name pointer at offset 0 of the record,
                    // and the second zero ends drawing.
                    if (c.S0 != 0)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37B0u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                }
            }
            // LoadTPage gets the buffer in A0, zero in A1 to A3 and 0x100, 0x180 and 0x10 as stack
            // arguments at SP+16 to SP+24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 0x100u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 0x180u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 0x10u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801BF6C0u;
            SoTN_main.LoadTPage(c, m);
            // Clears the frame counter at +0x7C and stores the final cursor at +0x7E, where
            // ShowRelicName reads it back.
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            mem.WriteU16(c.S1 + 0x7Cu, 0);
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x7Eu, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            UpdateSparkles();
            RestoreFrame();
        }

        // Widens the second and third nodes by 3 on each side per call and moves their top and
        // bottom edges apart, advancing the step after 8 calls. Over 8 calls the x edges move from
        // 0x80 to 0x68 and 0x98.
        void GrowNameBox()
        {
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            // Reading the link stored in the first node makes the loop start at the second node.
            c.A2 = mem.ReadU32(c.At + 0x6FECu);
            do
            {
                Interrupts.Poll(c, m);
                // On the second node the top edge moves up by 4 and the bottom edge down by 2. On
                // the third node the top edge moves up by 2 and the bottom edge down by 4. After 8
                // calls, starting from y 0xA7, the edges reach 0x87 to 0xB7 and 0x97 to 0xC7.
                if (c.A3 == 0)
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16u);
                    c.A1 = mem.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = mem.ReadU16(c.A2 + 0x20u);
                    c.V1 = mem.ReadU16(c.A2 + 0x2Cu);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V1);
                }
                else
                {
                    c.A0 = mem.ReadU16(c.A2 + 0x16u);
                    c.A1 = mem.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = mem.ReadU16(c.A2 + 0x8u);
                    c.V1 = mem.ReadU16(c.A2 + 0x14u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.V1);
                }
                // Each edge value is written to both vertices that share it.
                mem.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0x22u, (ushort)c.A1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 2 ? 1u : 0u;
            }
            while (c.V0 != 0);
            CountBoxFrame();
        }

        // Uses the frame counter at +0x7C to move the vertices of the second node and the nodes
        // after it. Horizontal edges are set from the counter and vertical edges from halfword
        // tables near 0x80181F44. One colour channel drops by 0x10 per call, and CountBoxFrame
        // advances the step after 8 calls.
        void AnimateNameBox()
        {
            c.A3 = 0u;
            c.A2 = 0x92490000u;
            c.A1 = mem.ReadU16(c.S1 + 0x7Cu);
            c.A2 = c.A2 | 0x2493u;
            // V1 = (counter + 1) × 12, which gives the outer x edges T1 = 0x80 - V1 and T0 = 0x80
            // + V1. At counter 0 these are 0x74 and 0x8C, and at counter 7 they are 0x20 and 0xE0.
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            // A0 starts as counter × 120, as 15 times the counter shifted left by 3.
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            // The signed product with the constant built in A2 is kept in HI and LO, matching the
            // register pair the rest of the code reads.
            long product = (long)(int)c.A0 * (int)c.A2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = 0x80u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80u;
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            // A1 becomes counter × 2, the byte offset into the halfword y tables.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadU32(c.At + 0x6FECu);
            // A0 becomes HI plus A0, shifted right by 2, with one added back when A0 was negative.
            // This value sets the inner x edges 0x68 + A0 and 0x98 - A0.
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // A3 runs from 0 to 2. Pass 0 uses the tables at 0x80181F54 and 0x80181F44, and
                // passes 1 and 2 use the tables at 0x80181F64 and 0x80181F74. The left and right
                // edges are placed in mirrored vertex order.
                if (c.A3 != 0)
                {
                    c.V0 = c.A0 + 0x68u;
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.T1);
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.T0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 0x1F64u);
                    c.V0 = c.V0 + 0xA7u;
                    mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    // The colour byte loses 0x10 per call, so a channel set to 0x80 in CollectOrb
                    // reaches 0 after the 8 calls of this step.
                    c.V0 = mem.ReadU8(c.A2 + 0x11u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 0x1F74u);
                    c.V0 = c.V0 - 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    mem.WriteU8(c.A2 + 0x11u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x5u, (byte)c.V0);
                }
                else
                {
                    c.V0 = c.A0 + 0x68u;
                    mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    mem.WriteU16(c.A2 + 0x14u, (ushort)c.T1);
                    mem.WriteU16(c.A2 + 0x8u, (ushort)c.T0);
                    mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = mem.ReadU16(c.At + 0x1F54u);
                    c.V0 = c.V0 + 0xA7u;
                    mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A2 + 0xAu, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 0x2Au);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = mem.ReadU16(c.At + 0x1F44u);
                    c.V0 = c.V0 - 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                    mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                }
                mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
                mem.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            }
            while (c.V0 != 0);
            CountBoxFrame();
        }

        // Increments the counter at +0x7C. When it reaches 8, it is reset to 0 and the step
        // advances. In every case it finishes with the sparkle update and the frame restore.
        void CountBoxFrame()
        {
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 == c.V1)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
                mem.WriteU16(c.S1 + 0x7Cu, 0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V0);
            }
            UpdateSparkles();
            RestoreFrame();
        }

        // Clears +0x32 of the first node and sets its x to 0x80 minus the cursor saved by
        // DrawRelicName. It then counts calls at +0x7C and destroys the entity once the count
        // reaches 97.
        void ShowRelicName()
        {
            c.V1 = mem.ReadU32(c.S1 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 0x7Eu);
            c.V0 = 0x80u;
            mem.WriteU16(c.A2 + 0x32u, 0);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x7Cu);
            // The counter was left at 0 by CountBoxFrame, so 96 calls keep the entity and the 97th
            // destroys it.
            c.V0 = c.V0 < 0x61 ? 1u : 0u;
            if (c.V0 != 0)
            {
                UpdateSparkles();
                RestoreFrame();
                return;
            }
            DestroySelf();
        }

        // Calls DestroyEntity_np3 with the entity pointer in A0 and then restores the frame.
        void DestroySelf()
        {
            c.A0 = c.S1;
            c.RA = 0x801BF96Cu;
            DestroyEntity_np3(c, m);
            RestoreFrame();
        }

        // Spawns and ages sparkle nodes, which start at the fourth node of the chain. While the
        // step is below 2, it blinks the entity and, every fifth call, fills the first node with 8
        // at +0x32 as a new sparkle. On every call it shrinks and fades each active sparkle and
        // returns it to 8 after 17 updates.
        void UpdateSparkles()
        {
            c.V0 = mem.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // BlinkItem_np3 gets the entity in A0 and the halfword at 0x8003C998 in A1.
                c.A1 = 0x80040000u;
                c.A1 = mem.ReadU16(c.A1 - 0x3668u);
                c.A0 = c.S1;
                c.RA = 0x801BFA88u;
                BlinkItem_np3(c, m);
                // Three link reads from the first node leave A2 at the fourth node, where the
                // sparkle search starts.
                c.V0 = mem.ReadU32(c.S1 + 0x64u);
                c.A3 = 2u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.A2 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A2 = mem.ReadU32(c.A2);
                    c.A3 = c.A3 - 1u;
                }
                while ((int)c.A3 >= 0);
                // The delay at +0x80 counts down. A new sparkle is only spawned when it is already
                // 0.
                c.V0 = mem.ReadU16(c.S1 + 0x80u);
                if (c.V0 != 0)
                {
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S1 + 0x80u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
                }
                else
                {
                    c.A3 = 0u;
                    // A value of 8 at +0x32 marks a node as free. At most four nodes from the
                    // fourth onward are checked.
                    c.V1 = 8u;
                    bool freeSparkle = false;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A2 + 0x32u);
                        if (c.V0 == c.V1)
                        {
                            c.A3 = c.A3 + 1u;
                            freeSparkle = true;
                            break;
                        }
                        c.A3 = c.A3 + 1u;
                        c.A2 = mem.ReadU32(c.A2);
                        c.V0 = (int)c.A3 < 4 ? 1u : 0u;
                    }
                    while (c.V0 != 0);
                    if (freeSparkle)
                    {
                        Interrupts.Poll(c, m);
                        // Sets the new sparkle's texture bytes, 0x1A at +0x1A, 0x1B1 at +0xE, 0x7F
                        // at +0x26 and 0x37 at +0x32, which marks it active. All colour channels
                        // are set to 0x80 and its age byte at +0x13 is cleared.
                        c.V0 = 0x1Au;
                        mem.WriteU16(c.A2 + 0x1Au, (ushort)c.V0);
                        c.V0 = 0x1B1u;
                        mem.WriteU16(c.A2 + 0xEu, (ushort)c.V0);
                        c.V0 = 0x10u;
                        mem.WriteU8(c.A2 + 0x30u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x18u, (byte)c.V0);
                        c.V0 = 0x50u;
                        mem.WriteU8(c.A2 + 0x19u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0xDu, (byte)c.V0);
                        c.V0 = 0x60u;
                        mem.WriteU8(c.A2 + 0x24u, 0);
                        mem.WriteU8(c.A2 + 0xCu, 0);
                        mem.WriteU8(c.A2 + 0x31u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x25u, (byte)c.V0);
                        // The spawn counter at +0x82, masked to 0 to 7, picks entries from the
                        // offset tables at 0x80181F84 and 0x80181F94. These are added to the
                        // entity x at +0x2 and y at +0x6 to give a 12-pixel square, plus or minus
                        // 6 on each side.
                        c.V1 = mem.ReadU16(c.S1 + 0x82u);
                        c.S0 = mem.ReadU16(c.S1 + 0x2u);
                        c.V1 = c.V1 & 0x7u;
                        c.V1 = c.V1 << 1;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU16(c.At + 0x1F84u);
                        c.V0 = c.S0 + c.V0;
                        c.A0 = c.V0 - 6u;
                        c.V0 = c.V0 + 6u;
                        mem.WriteU16(c.A2 + 0x20u, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0x8u, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 0x14u, (ushort)c.V0);
                        c.S0 = mem.ReadU16(c.S1 + 0x6u);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V1;
                        c.V1 = mem.ReadU16(c.At + 0x1F94u);
                        c.V0 = 0x80u;
                        mem.WriteU8(c.A2 + 0x28u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1Cu, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x10u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x4u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x29u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1Du, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x11u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x5u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.V1 - 6u;
                        c.V1 = c.V1 + 6u;
                        mem.WriteU16(c.A2 + 0x16u, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0xAu, (ushort)c.A0);
                        mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 0x22u, (ushort)c.V1);
                        mem.WriteU8(c.A2 + 0x12u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                        c.V0 = 0x7Fu;
                        mem.WriteU16(c.A2 + 0x26u, (ushort)c.V0);
                        c.V0 = 0x37u;
                        mem.WriteU8(c.A2 + 0x13u, 0);
                        mem.WriteU16(c.A2 + 0x32u, (ushort)c.V0);
                    }
                    // Whether or not a free node was found, the delay is reset to 4 and the spawn
                    // counter advances. A new sparkle is therefore tried every fifth call.
                    c.V0 = mem.ReadU16(c.S1 + 0x82u);
                    c.V1 = 4u;
                    mem.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
                }
            }
            // Walks again to the fourth node and ages every node from there to the end of the
            // chain.
            c.V0 = mem.ReadU32(c.S1 + 0x64u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            }
            while ((int)c.A3 >= 0);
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
                    c.V0 = mem.ReadU16(c.A2 + 0x32u);
                    // Nodes marked free with 8 are skipped.
                    if (c.V0 != c.A3)
                    {
                        c.V0 = mem.ReadU8(c.A2 + 0x13u);
                        // When either low bit of the age is set, the bottom edge rises by 1 and
                        // the old value is kept in the paired vertex. Otherwise the bottom rises
                        // by 2 and the x edges each move inward by 1, with the old values kept in
                        // their paired vertices.
                        c.V0 = c.V0 & 0x3u;
                        if (c.V0 != 0)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 0x16u);
                            c.A0 = mem.ReadU16(c.A2 + 0x2Eu);
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.A2 + 0x16u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 0xAu, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22u, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 0x2Eu);
                            c.V1 = mem.ReadU16(c.A2 + 0x20u);
                            c.A0 = mem.ReadU16(c.A2 + 0x2Cu);
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.A2 + 0x2Eu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x22u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            mem.WriteU16(c.A2 + 0x20u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 0x8u, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 0x14u, (ushort)c.A0);
                        }
                        // Each colour channel loses 6 per update, and the age byte is incremented
                        // before it is tested.
                        c.V1 = mem.ReadU8(c.A2 + 0x28u);
                        c.A0 = mem.ReadU8(c.A2 + 0x29u);
                        c.V0 = mem.ReadU8(c.A2 + 0x13u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A2 + 0x13u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A2 + 0x2Au);
                        c.A1 = mem.ReadU8(c.A2 + 0x13u);
                        c.A0 = c.A0 - 6u;
                        mem.WriteU8(c.A2 + 0x28u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x1Cu, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x10u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x4u, (byte)c.V1);
                        mem.WriteU8(c.A2 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x1Du, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.A2 + 0x5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        // Once the age reaches 17, 0x32 is set back to 8 and the node is free
                        // again. At that point a channel that started at 0x80 is down to 0x1A.
                        c.A1 = c.A1 < 17 ? 1u : 0u;
                        mem.WriteU8(c.A2 + 0x2Au, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x1Eu, (byte)c.V0);
                        mem.WriteU8(c.A2 + 0x12u, (byte)c.V0);
                        if (c.A1 != 0)
                        {
                            mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 0x6u, (byte)c.V0);
                            mem.WriteU16(c.A2 + 0x32u, (ushort)c.A3);
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                }
                while (c.A2 != 0);
            }
        }

        // Reloads RA and S0 to S5 from the slots written on entry and releases the 0x50-byte
        // frame. This undoes the entry sequence.
        void RestoreFrame()
        {
            c.RA = mem.ReadU32(c.SP + 0x48u);
            c.S5 = mem.ReadU32(c.SP + 0x44u);
            c.S4 = mem.ReadU32(c.SP + 0x40u);
            c.S3 = mem.ReadU32(c.SP + 0x3Cu);
            c.S2 = mem.ReadU32(c.SP + 0x38u);
            c.S1 = mem.ReadU32(c.SP + 0x34u);
            c.S0 = mem.ReadU32(c.SP + 0x30u);
            c.SP += 0x50u;
        }

        // Initialises the entity held in S0, toggles flag bits and defaults the duration at +0x30
        // to 0x60 when it is zero. It then requests a primitive index with A0 = 4 and A1 = 3 and,
        // on success, marks every node free with 8. Finally it reads the width and height bytes
        // that open the text data at +0x7C.
        void InitMessageBox()
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xA48u;
            c.RA = 0x801BFDF0u;
            InitializeEntity_np3(c, m);
            // Sets bit 0x10000 of the flags at +0x34 and toggles bit 0x8000000 before storing
            // them.
            c.V1 = 0x10000u;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.A0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0)
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x801BFE30u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 sets the step back to 0, so the request is made again on the next
            // call.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2Cu, 0);
                RestoreMessageFrame();
                return;
            }
            // The node address is index × 52 + 0x80086FEC, the same layout the orb handlers use.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            mem.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            // The 0x800000 flag is set even when the node address is zero and the marking loop is
            // skipped.
            if (c.A1 == 0)
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                }
                while (c.A1 != 0);
            }
            // The first two bytes of the text become the width at +0x80 and the height at +0x82.
            // The text pointer then moves past them.
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V1 = mem.ReadU8(c.A0 + 0x1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 0x7Cu, c.V0);
            mem.WriteU16(c.S0 + 0x82u, (ushort)c.V1);
            RestoreMessageFrame();
        }

        // Clears a rectangle at (0, 0x180) that is 0x40 wide and as tall as the text, then lays
        // out the chain around the entity position. The first node is a textured box and the later
        // nodes are solid bars at its top and bottom, after which the step advances.
        void ClearMessageBox()
        {
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 0x180u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 0x40u;
            mem.WriteU16(c.SP + 32u, 0);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801BFEF4u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 0x80u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0)
                    {
                        // Nodes after the first get type byte 3 and x edges at entity x ± (width /
                        // 2 + 4). For example, x 0x80 and width 0x40 give 0x5C and 0xA4.
                        c.V0 = 3u;
                        mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V1 = mem.ReadU16(c.S0 + 0x80u);
                        c.V0 = mem.ReadU16(c.S0 + 0x2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        mem.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 0x8u, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.S0 + 0x80u);
                        c.V0 = mem.ReadU16(c.S0 + 0x2u);
                        mem.WriteU8(c.A1 + 0x28u, 0);
                        mem.WriteU8(c.A1 + 0x1Cu, 0);
                        mem.WriteU8(c.A1 + 0x10u, 0);
                        mem.WriteU8(c.A1 + 0x4u, 0);
                        mem.WriteU8(c.A1 + 0x29u, 0);
                        mem.WriteU8(c.A1 + 0x1Du, 0);
                        mem.WriteU8(c.A1 + 0x11u, 0);
                        mem.WriteU8(c.A1 + 0x5u, 0);
                        mem.WriteU8(c.A1 + 0x2Au, 0);
                        mem.WriteU8(c.A1 + 0x1Eu, 0);
                        mem.WriteU8(c.A1 + 0x12u, 0);
                        mem.WriteU8(c.A1 + 0x6u, 0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Node 1 becomes the top bar, with y = entity y - height / 2 - 4 and one
                        // colour channel at 0x80. Every later node becomes the bottom bar at
                        // entity y + height / 2 + 4, with a different channel at 0x80.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = mem.ReadU16(c.S0 + 0x82u);
                            c.V0 = mem.ReadU16(c.S0 + 0x6u);
                            mem.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = mem.ReadU16(c.S0 + 0x82u);
                            c.V0 = mem.ReadU16(c.S0 + 0x6u);
                            mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x11u, (byte)c.A0);
                            mem.WriteU8(c.A1 + 0x5u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                        // Every bar node gets 0x1FC at +0x26 and 0x11 at +0x32.
                        c.V0 = 0x1FCu;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 0x11u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    }
                    else
                    {
                        // The first node's texture box is placed with its top-left at the entity
                        // position minus half the width and half the height. Its size bytes come
                        // from the low bytes of the width and height. It gets 8 at +0x32, which
                        // hides it.
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 0x7u, (byte)c.V0);
                        c.V0 = 0x10u;
                        mem.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 0x80u);
                        c.V1 = mem.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0xCu, 0);
                        mem.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 0x80u);
                        mem.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 0x82u);
                        c.V0 = 0x1A1u;
                        mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            RestoreMessageFrame();
        }

        // Clears (width / 2) × height bytes of the buffer at 0x8007EFE4 and draws the text until a
        // zero byte, treating the byte value 1 as a line break. It then loads the buffer with
        // LoadTPage and advances the step.
        void DrawMessageText()
        {
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.V1 = mem.ReadU16(c.S0 + 0x82u);
            // A row holds width / 2 bytes. For example, width 0x40 and height 0x10 give a clear
            // size of 0x200 bytes.
            c.V0 = c.V0 >> 1;
            long textSize = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)textSize;
            c.HI = (uint)(textSize >> 32);
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x101Cu;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0u;
            c.V0 = c.LO;
            // A product of zero or less skips the clearing loop entirely.
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40u, 0);
            }
            else
            {
                mem.WriteU16(c.SP + 40u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, 0);
                    // The size is recomputed from the entity fields on every pass, and A2 counts
                    // the bytes written so far.
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.V1 = mem.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    long loopSize = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)loopSize;
                    c.HI = (uint)(loopSize >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // S3 holds 1, the byte value treated as a line break.
            c.S3 = 0x1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    // Normal bytes are drawn with the row start in A2 and width / 2 in A3. Drawing
                    // continues from the pointer returned in V0.
                    c.A1 = c.SP + 40u;
                    c.A3 = mem.ReadU16(c.S0 + 0x80u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 0x801C0140u;
                    BlitChar_np3(c, m);
                    c.A0 = c.V0;
                }
                else
                {
                    // A line break skips the byte, resets the cursor to 0 and moves the target to
                    // buffer + width × 8, which is 16 rows of width / 2 bytes. This offset is
                    // measured from the buffer start, so every break lands on the same row.
                    c.A1 = c.SP + 40u;
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 0x1u;
                    mem.WriteU16(c.SP + 40u, 0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                }
            }
            // LoadTPage gets the buffer and 0x180, the width and the height as stack arguments at
            // SP+16 to SP+24.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801C0170u;
            SoTN_main.LoadTPage(c, m);
            NextMessageStep();
        }

        // Over 8 calls counted at +0x86, pulls the top bar down and the bottom bar up while fading
        // one of their colour channels by 0x10 per call. It then advances the step through
        // NextMessageStep.
        void OpenMessageBox()
        {
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            // The walk starts at the node after the first, so the top bar is the first node
            // handled.
            c.A1 = mem.ReadU32(c.At + 0x6FECu);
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
                    // The offset is (height + 8) × count / 8. With height 0x10 it reaches 24 at
                    // count 8, which is the full gap of height + 8 between the bars set in
                    // ClearMessageBox.
                    if (c.A2 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        long product = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes negative products round
                        // toward zero, as a signed division by 8 would.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0xAu);
                        c.A0 = mem.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                    }
                    else
                    {
                        // Later nodes move their top edge up from the bottom edge at +0x22 by the
                        // same offset.
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 0x8u;
                        long product = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 0x22u);
                        c.A0 = mem.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = 0x8u;
            // Until the counter reaches exactly 8 the step stays the same. At 8, NextMessageStep
            // clears the counter and moves on.
            if (c.V1 != c.V0)
            {
                RestoreMessageFrame();
                return;
            }
            NextMessageStep();
        }

        // Clears the counter at +0x86, increments the step at +0x2C and restores the frame.
        void NextMessageStep()
        {
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU16(c.S0 + 0x86u, 0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            RestoreMessageFrame();
        }

        // Writes 0 to +0x32 of the first node on each call and counts calls at +0x86. Once the
        // count exceeds the duration at +0x30, the entity is destroyed, which with the default
        // 0x60 happens on the 97th call.
        void CloseMessageBox()
        {
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            // The address 0x80080000 + 52 × index + 0x701E is field +0x32 of the first node.
            mem.WriteU16(c.At + 0x701Eu, 0);
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C02D4u;
                DestroyEntity_np3(c, m);
            }
            RestoreMessageFrame();
        }

        // Reloads RA and S3 to S0 from the slots at 0x48 down to 0x38 and releases the 0x50-byte
        // frame.
        void RestoreMessageFrame()
        {
            c.RA = mem.ReadU32(c.SP + 0x48u);
            c.S3 = mem.ReadU32(c.SP + 0x44u);
            c.S2 = mem.ReadU32(c.SP + 0x40u);
            c.S1 = mem.ReadU32(c.SP + 0x3Cu);
            c.S0 = mem.ReadU32(c.SP + 0x38u);
            c.SP += 0x50u;
        }
    }
}
