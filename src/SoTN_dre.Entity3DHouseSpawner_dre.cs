/*
 * Spawns a group of child entities from a fixed position table, and on later frames each child
 * projects a fixed 3D model and fills a linked list of drawing nodes. Both methods work on
 * MIPS-style registers held in CpuContext and reach all data through PSMemory. Each opens its own
 * stack frame and saves and restores the callee registers it uses. The spawner writes each child's
 * position at offsets 2 and 6 and a model row index at offset 48, and the child handler reads
 * those same fields back. Each method keys its work on a step halfword at entity offset 44.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dre
    {
        /// <summary>
        /// Does its work only while the step halfword at offset 44 is zero. It walks a table of
        /// 6-byte records (x, y, index) starting at the fixed base plus 5608 and spawns one type-22
        /// entity per record. It stops at a record that starts with -1 or when allocation fails,
        /// then increments the step so later frames do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Entity3DHouseSpawner_dre(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Opens a 40-byte frame and saves S0 to S4 and RA; S2 keeps the spawner's own entity
            // pointer for the whole method.
            c.SP = c.SP - 40u;
            p.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 36u, c.RA);
            p.WriteU32(c.SP + 32u, c.S4);
            p.WriteU32(c.SP + 28u, c.S3);
            p.WriteU32(c.SP + 20u, c.S1);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V0 = p.ReadU16(c.S2 + 44u);
            // A nonzero step means the table was already used, so the method only unwinds its
            // frame.
            if (c.V0 != 0u)
            {
                c.V0 = unchecked((uint)-1);
            }
            else
            {
                c.V0 = unchecked((uint)-1);
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 5608u;
                // The first halfword is sign-extended so that the 0xFFFF terminator compares equal
                // to -1. An empty table skips straight to the step increment.
                c.V1 = (uint)((short)p.ReadU16(c.S0));
                if (c.V1 != c.V0)
                {
                    // S4 is the start of the slot range given to AllocEntity_dre, with S4 + 6016
                    // as its end. S3 points at two halfwords, at S3 and S3 + 4, which are
                    // subtracted from every record's coordinates.
                    c.S4 = 2148007936u;
                    c.S4 = c.S4 - 10152u;
                    c.S3 = 2147942400u;
                    c.S3 = c.S3 + 12430u;
                    c.A0 = c.S4;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.S4 + 6016u;
                        // RA is loaded with the return address the callee sees before every call.
                        c.RA = 2149199492u;
                        // Returns a slot in V0, or zero when none is left. Zero ends the loop
                        // early but still increments the step, so any remaining records are never
                        // spawned.
                        AllocEntity_dre(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0u)
                        {
                            c.A0 = 22u;
                            goto L0;
                        }
                        c.A0 = 22u;
                        c.A1 = c.S1;
                        c.RA = 2149199512u;
                        // Sets up the new slot in A1 as type 22 from the current entity. The three
                        // fields written below are stored after this call.
                        CreateEntityFromCurrentEntity_dre(c, m);
                        c.V0 = p.ReadU16(c.S0);
                        c.V1 = p.ReadU16(c.S3);
                        c.S0 = c.S0 + 2u;
                        // Example: a record x of 300 with 100 at S3 stores 200 at offset 2 of the
                        // new entity. The subtraction wraps in 16 bits.
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0);
                        c.V1 = p.ReadU16(c.S3 + 4u);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.S1 + 6u, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        // The third halfword is stored unchanged at offset 48, where
                        // Entity3DBackgroundHouse_dre uses it as the row index into its model
                        // table.
                        p.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        // S0 now sits on the next record, and that record's first halfword decides
                        // whether the loop continues.
                        c.V1 = (uint)((short)p.ReadU16(c.S0));
                        c.V0 = unchecked((uint)-1);
                        if (c.V1 == c.V0)
                        {
                            break;
                        }
                        c.A0 = c.S4;
                    }
                    c.A0 = c.S4;
                }
                L0:
                c.V0 = p.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            c.RA = p.ReadU32(c.SP + 36u);
            c.S4 = p.ReadU32(c.SP + 32u);
            c.S3 = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Per-frame handler keyed on the step at offset 44. Step 0 initializes the entity, step 1
        /// projects and draws the model, and any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Entity3DBackgroundHouse_dre(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 136u;
            p.WriteU32(c.SP + 112u, c.S4);
            c.S4 = c.A0;
            p.WriteU32(c.SP + 132u, c.RA);
            p.WriteU32(c.SP + 128u, c.FP);
            p.WriteU32(c.SP + 124u, c.S7);
            p.WriteU32(c.SP + 120u, c.S6);
            p.WriteU32(c.SP + 116u, c.S5);
            p.WriteU32(c.SP + 108u, c.S3);
            p.WriteU32(c.SP + 104u, c.S2);
            p.WriteU32(c.SP + 100u, c.S1);
            p.WriteU32(c.SP + 96u, c.S0);
            c.V1 = p.ReadU16(c.S4 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L3;
                }
                goto L2;
            }
            // Step 0 initializes the entity from the data at the fixed base plus 1160. It then
            // calls the function whose address is read from a fixed word, with A0 = 4 and A1 = 16.
            // The low 16 bits of the result, sign-extended, become the index in A1.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1160u;
            c.RA = 2149199728u;
            InitializeEntity_dre(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408u);
            c.A1 = 16u;
            c.RA = 2149199752u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)-1);
            // A result of -1 leads to DestroyEntity_dre, so the entity removes itself when that
            // call returns -1.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
            }
            else
            {
                // Computes A1 * 52 by shifts and adds: (2a + a) << 2 = 12a, then + a = 13a, then
                // << 2 = 52a. For index 3 the node address is the fixed base plus 156.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S4 + 52u);
                c.V1 = 8388608u;
                // The index goes to offset 100 and the first node pointer to offset 124, which the
                // draw path reads as its list head. Bit 23 of the word at offset 52 is set on both
                // branches.
                p.WriteU32(c.S4 + 100u, c.A1);
                p.WriteU32(c.S4 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                // A zero node address skips the list walk but still writes the three halfwords at
                // offsets 128 to 132.
                if (c.A0 == 0u)
                {
                    p.WriteU32(c.S4 + 52u, c.V0);
                    goto L0;
                }
                p.WriteU32(c.S4 + 52u, c.V0);
                c.A2 = 15u;
                c.A1 = 88u;
                c.V1 = 8u;
                // Follows each node's first word as its next pointer. Each node gets 15 at +26, 8
                // at +50, and 88 minus the entity's row index at +38, so row 2 gives 86.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A0 + 26u, (ushort)c.A2);
                    c.V0 = p.ReadU16(c.S4 + 48u);
                    p.WriteU16(c.A0 + 50u, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    p.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.A0 = p.ReadU32(c.A0);
                    if (c.A0 == 0u)
                    {
                        break;
                    }
                    c.V0 = 128u;
                }
                c.V0 = 128u;
                goto L1;
            }
            c.A0 = c.S4;
            c.RA = 2149199892u;
            DestroyEntity_dre(c, m);
            goto L3;
            L0:
            c.V0 = 128u;
            L1:
            p.WriteU16(c.S4 + 128u, (ushort)c.V0);
            p.WriteU16(c.S4 + 130u, (ushort)c.V0);
            p.WriteU16(c.S4 + 132u, (ushort)c.V0);
            goto L3;
            L2:
            c.V0 = p.ReadU16(c.S4 + 2u);
            c.V0 = c.V0 + 512u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 1025u ? 1 : 0);
            if (c.V0 == 0u)
            {
                // Out of range, every node in the list gets 8 at +50 and nothing is projected.
                c.A0 = p.ReadU32(c.S4 + 124u);
                if (c.A0 == 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    p.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = p.ReadU32(c.A0);
                        if (c.A0 == 0u)
                        {
                            break;
                        }
                        p.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // Sets the projection distance to 1024 and the screen center to (128, 192) before
                // any transform is built.
                c.A0 = 1024u;
                c.RA = 2149200000u;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = 128u;
                c.A1 = 192u;
                c.RA = 2149200012u;
                SoTN_main.SetGeomOffset(c, m);
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 5580u;
                c.A0 = c.SP + 32u;
                c.S0 = c.SP + 56u;
                c.A1 = c.S0;
                c.S6 = 2149056512u;
                c.S6 = c.S6 + 5444u;
                c.S3 = 528482304u;
                c.S1 = 0u;
                c.FP = c.SP + 88u;
                c.S7 = c.SP + 92u;
                c.V1 = p.ReadU16(c.S4 + 48u);
                c.S5 = c.S6 + 8u;
                p.WriteU16(c.SP + 32u, (ushort)0);
                // The row pointer is base + 5580 + index * 14 (7 * index, then doubled), so index
                // 1 gives base + 5594. The row's first halfword is the Y angle, placed in the
                // middle of the zeroed vector at SP + 32.
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                c.S2 = c.V0 + c.S2;
                c.V0 = p.ReadU16(c.S2);
                c.S2 = c.S2 + 2u;
                p.WriteU16(c.SP + 36u, (ushort)0);
                p.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.RA = 2149200104u;
                // RotMatrix fills the matrix at SP + 56 from that angle vector.
                SoTN_main.RotMatrix(c, m);
                // The translation at SP + 40 is (x - 128, y - 192, the row's second halfword +
                // 1024), which takes off the same 128 and 192 used as the screen center. After
                // this, S2 points at the row's third halfword.
                c.V0 = (uint)((short)p.ReadU16(c.S4 + 2u));
                c.A0 = c.S0;
                c.V0 = c.V0 - 128u;
                p.WriteU32(c.SP + 40u, c.V0);
                c.V0 = (uint)((short)p.ReadU16(c.S4 + 6u));
                c.A1 = c.SP + 40u;
                c.V0 = c.V0 - 192u;
                p.WriteU32(c.SP + 44u, c.V0);
                c.V0 = (uint)((short)p.ReadU16(c.S2));
                c.S2 = c.S2 + 2u;
                c.V0 = c.V0 + 1024u;
                p.WriteU32(c.SP + 48u, c.V0);
                c.RA = 2149200156u;
                // TransMatrix writes the translation into the matrix, and both parts are then
                // loaded as the current transform before any vertex is projected.
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149200164u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149200172u;
                SoTN_main.SetTransMatrix(c, m);
                c.A3 = c.S3;
                // Six RotTransPers3 calls project 18 vertices. Each 12-byte row of the pointer
                // table at base + 5444 holds three vertex pointers, and the results go to
                // consecutive words starting at the fixed address in S3. SP + 88 and SP + 92 take
                // the extra outputs, which each call overwrites.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S3 + 4u;
                    p.WriteU32(c.SP + 16u, c.V0);
                    c.V0 = c.S3 + 8u;
                    p.WriteU32(c.SP + 20u, c.V0);
                    p.WriteU32(c.SP + 24u, c.FP);
                    p.WriteU32(c.SP + 28u, c.S7);
                    c.A1 = p.ReadU32(c.S5 - 4u);
                    c.A2 = p.ReadU32(c.S5);
                    c.S5 = c.S5 + 12u;
                    c.A0 = p.ReadU32(c.S6);
                    c.S6 = c.S6 + 12u;
                    c.S3 = c.S3 + 12u;
                    c.S1 = c.S1 + 1u;
                    c.RA = 2149200232u;
                    SoTN_main.RotTransPers3(c, m);
                    c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.S3;
                }
                c.A3 = c.S3;
                c.A1 = c.S3;
                c.A2 = c.SP + 88u;
                c.A3 = c.SP + 92u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 5520u;
                // The 19th vertex, taken from the word after the six rows, is projected alone into
                // the next output word.
                c.A0 = p.ReadU32(c.S6);
                c.S1 = 0u;
                c.RA = 2149200276u;
                SoTN_main.RotTransPers(c, m);
                // A0 starts at the list head. Each draw call returns a node pointer in V0 that
                // becomes A0 for the next call, so the facades, sides and roof are written to the
                // list in that order.
                c.A0 = p.ReadU32(c.S4 + 124u);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149200292u;
                    // Two facade records, 5 bytes apart, starting at base + 5520; both are drawn
                    // with the row pointer at its third halfword.
                    DrawFacade_dre(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 5u;
                }
                c.S0 = c.S0 + 5u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 5532u;
                c.S1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149200336u;
                    // Two side records, 4 bytes apart, starting at base + 5532, using the same row
                    // pointer.
                    DrawSides_dre(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 4u;
                }
                c.S0 = c.S0 + 4u;
                // The roof reads the row 6 bytes further on, at its sixth halfword, with two
                // 20-byte records starting at base + 5540.
                c.S2 = c.S2 + 6u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 5540u;
                c.S1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S0;
                    c.A2 = c.S2;
                    c.RA = 2149200384u;
                    DrawRoof_dre(c, m);
                    c.A0 = c.V0;
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 20u;
                }
                c.S0 = c.S0 + 20u;
                // Any nodes left after the last draw call get 8 at +50; a zero pointer means none
                // are left.
                if (c.A0 == 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        p.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        c.A0 = p.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            // Every path ends here, restoring S0 to S7, FP and RA and releasing the 136-byte
            // frame.
            L3:
            c.RA = p.ReadU32(c.SP + 132u);
            c.FP = p.ReadU32(c.SP + 128u);
            c.S7 = p.ReadU32(c.SP + 124u);
            c.S6 = p.ReadU32(c.SP + 120u);
            c.S5 = p.ReadU32(c.SP + 116u);
            c.S4 = p.ReadU32(c.SP + 112u);
            c.S3 = p.ReadU32(c.SP + 108u);
            c.S2 = p.ReadU32(c.SP + 104u);
            c.S1 = p.ReadU32(c.SP + 100u);
            c.S0 = p.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
        }
    }
}
