/*
 * Runs per-frame update handlers for four kinds of entity, each getting the entity's address in A0
 * and reading and writing fields at fixed offsets from it through PSMemory. Each method opens by
 * moving SP down and storing RA and the S registers it reuses into that frame, and its exit at the
 * end reloads them and moves SP back by the same amount. Three handlers pick their phase from the
 * halfword at entity+0x2C. Calls load arguments into A0 to A3 (and stack slots from SP+0x10), set
 * RA, and then either call a routine directly or call a fetched address through Dispatcher.Call.
 * RBO8_EntityHeartDrop shares a bit table with later calls of itself, and RBO8_EntityMessageBox
 * keeps an index in +0x64 into a table of 52-byte slots that its later phases reuse.
 */
namespace Recompiled;

using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo8 {
    /// <summary>
    /// Step 0 records the value from +0x30 in +0xB4. If that value's bit is already set in the byte
    /// table at 0x8004_0000 - 0x4114 (byte value&gt;&gt;3, bit value&amp;7), it destroys the entity
    /// and returns. Otherwise a halfword from 0x8018_1754 + value*2 picks the handler stored at
    /// +0xB8, and that halfword is written back to +0x30 with 0x8000 added. Steps 1 to 4 set the
    /// same bit once the byte at +0x48 is nonzero, then switch to step 5. Every path except the
    /// destroy calls the handler at +0xB8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityHeartDrop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // ---- prologue ----
        c.SP -= 0x18;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = mem.ReadU16(c.A2 + 0x2Cu);
        if (c.V0 != 0) {
            // Steps 1 to 4 leave 1 here for the test after the +0xB4 read. Step 5 and above leave
            // 0 and go straight to the handler call.
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
        } else {
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            c.V0 = mem.ReadU16(c.A2 + 0x30u);
            c.V1 = c.V0;
            // Example: value 10 gives byte offset 1 and bit 2. The value is kept in +0xB4 because
            // +0x30 is overwritten below, and the later bit update must use the same index.
            c.A0 = c.V1 & 0xFFFFu;
            c.V0 = c.A0 >> 3;
            mem.WriteU16(c.A2 + 0xB4u, (ushort)c.V1);
            c.At = 0x8004_0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU8(c.At - 0x4114u);
            c.V1 = c.V1 & 7;
            // The byte is at most 255, so the signed shift yields the same bit as an unsigned one.
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = c.V0 & 1;
            // If the bit is already set, the entity is removed and the handler at +0xB8 is not
            // called.
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x801A09A8u;
                DestroyEntity_rbo8(c, m);
                goto L_Return;
            }
            c.At = 0x8018_0000u;
            c.At += c.V0;
            // The index is doubled because each table entry is a halfword.
            c.V1 = mem.ReadU16(c.At + 0x1754u);
            // Example: 0x20 selects the first handler and leaves +0x30 at 0x8020. 0x85 selects the
            // second handler, drops 0x80 to give 5, and leaves +0x30 at 0x8005.
            c.V0 = (uint)((c.V1 < 128u) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x801Au << 16;
                c.V0 -= 0x1430u;
                mem.WriteU32(c.A2 + 0xB8u, c.V0);
            } else {
                c.V0 = 0x801Au << 16;
                c.V0 -= 0xA1Cu;
                mem.WriteU32(c.A2 + 0xB8u, c.V0);
                c.V1 -= 0x80u;
            }
            c.V0 = 0x8000u;
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A2 + 0x30u, (ushort)c.V0);
            goto L_Dispatch;
        }
        c.V1 = mem.ReadU16(c.A2 + 0xB4u);
        // The bit index is read from +0xB4, not +0x30, because +0x30 now holds the table value
        // plus 0x8000.
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.A2 + 0x48u);
            if (c.V0 == 0) {
                c.A1 = c.V1 >> 3;
            } else {
                c.A1 = c.V1 >> 3;
                c.A0 = c.V1 & 0x7;
                c.V0 = 1;
                c.At = 0x8004_0000u;
                c.At += c.A1;
                c.V1 = mem.ReadU8(c.At - 0x4114u);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                // Setting the bit makes step 0 destroy any later entity whose +0x30 value is the
                // same. The step then becomes 5, so later calls skip this block.
                c.V1 = c.V1 | c.V0;
                c.V0 = 5;
                c.At = 0x8004_0000u;
                c.At += c.A1;
                mem.WriteU8(c.At - 0x4114u, (byte)c.V1);
                mem.WriteU16(c.A2 + 0x2Cu, (ushort)c.V0);
            }
        }
        // The handler address is the one stored at +0xB8 by step 0, and it receives the entity in
        // A0.
        L_Dispatch:
        c.V0 = mem.ReadU32(c.A2 + 0xB8u);
        c.A0 = c.A2;
        c.RA = 0x801A0A58u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
    }

    /// <summary>
    /// Steps at or above 5 do nothing. For steps 0 to 4, a word is read from the table at
    /// 0x8019_511C indexed by step*4. If it equals one of five label addresses, the code jumps to
    /// that block; otherwise the word is called through Dispatcher.Call. The blocks use a text
    /// pointer at +0x7C, two header bytes kept in +0x80 and +0x82, a slot index in +0x64, a call
    /// counter in +0x86 and a limit in +0x30. Setup, Render and Expand advance the step at +0x2C;
    /// Close and Init do not, except Init's failure path, which writes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityMessageBox(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // ---- prologue ----
        c.SP -= 0x50;
        mem.WriteU32(c.SP + 0x38u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x48u, c.RA);
        mem.WriteU32(c.SP + 0x44u, c.S3);
        mem.WriteU32(c.SP + 0x40u, c.S2);
        mem.WriteU32(c.SP + 0x3Cu, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
        c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x8019_0000u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 0x511Cu);
            uint b = c.V0;
            // The split on address order only narrows the comparisons; each label is still chosen
            // by exact equality.
            if (b <= 0x801A0B94u) {
                if (b == 0x801A0AB0u) goto L_Init;
                if (b == 0x801A0B94u) goto L_Setup;
            } else {
                if (b == 0x801A0D70u) goto L_Render;
                if (b == 0x801A0E48u) goto L_Expand;
                if (b == 0x801A0F4Cu) goto L_Close;
            }
            // A table word that matches no label is called with the entity still in A0, and the
            // method returns right after.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_Init:
            c.A0 = 0x8018u << 16;
            c.A0 += 0xA08u;
            c.RA = 0x801A0AC0u;
            RBO8_InitializeEntity(c, m);
            // Init block: after RBO8_InitializeEntity with 0x8018_0A08, the flags word at +0x34
            // gets bit 16 set and bit 27 toggled. A zero limit in +0x30 is replaced by 0x60.
            c.V1 = 0x10000u;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.A0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0) {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            } else {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            }
            // Calls the routine whose address is stored at 0x8004_0000 - 0x3848 with A0 = 4 and A1
            // = 3. The low halfword of its result, sign-extended, becomes the slot index.
            c.A0 = 4u;
            c.V0 = 0x8004u << 16;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x801A0B00u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // An index of -1 writes step 0 and returns without touching the slot table.
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)0);
                goto L_Return;
            }
            // These shifts and adds multiply the index by 52: ((i*3)*4 + i)*4. Index 2 gives 104,
            // so A1 becomes 0x8008_6FEC + 104 = 0x8008_7054.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008u << 16;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            // The index is saved in +0x64 so that Setup, Expand and Close find the same slot.
            mem.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0) {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
            } else {
                mem.WriteU32(c.S0 + 0x34u, c.V0);
                // Writes 8 to the halfword at +0x32 of A1, then of each node reached by following
                // the word at offset 0, until that word is zero.
                c.V0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // The first two bytes at the text pointer go to +0x80 and +0x82, and the pointer moves
            // past them, so Render starts at the character bytes.
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 0x80u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.V1 = mem.ReadU8(c.A0 + 0x1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 0x7Cu, c.V0);
            mem.WriteU16(c.S0 + 0x82u, (ushort)c.V1);
            goto L_Return;
            L_Setup:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.SP + 0x20u, (ushort)0);
            mem.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 0x26u, (ushort)c.V0);
            c.RA = 0x801A0BC4u;
            SoTN_main.ClearImage(c, m);
            // Walks the same slot chain as Init. A2 counts nodes from 0, and A0 holds the byte
            // value 128 written into the nodes below.
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008u << 16;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Node 0 gets the first layout, with 6 at +0x7. Every later node gets the
                    // second layout, with 3 at +0x7.
                    if (c.A2 != 0) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        // Node 0's +0x8 and +0xA are the halfwords at +0x2 and +0x6 minus half of
                        // +0x80 and +0x82; for example, +0x2 = 128 and +0x80 = 96 give 80. The
                        // header bytes are copied to +0x18 and +0x19, and 417, 509 and 8 go to
                        // +0xE, +0x26 and +0x32.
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
                        mem.WriteU8(c.A1 + 0xCu, (byte)0);
                        mem.WriteU8(c.A1 + 0xDu, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.S0 + 0x80u);
                        mem.WriteU8(c.A1 + 0x18u, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 0x82u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                        mem.WriteU8(c.A1 + 0x19u, (byte)c.V1);
                        goto L_NextPrim;
                    }
                    // Later nodes first clear the bytes at +0x4..6, +0x10..12, +0x1C..1E and
                    // +0x28..2A. Their +0x8/+0x20 and +0x14/+0x2C get +0x2 - w/2 - 4 and +0x2 +
                    // w/2 + 4, where w is +0x80; for example, +0x2 = 128 and w = 96 give 76 and
                    // 180.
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
                    mem.WriteU8(c.A1 + 0x28u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Cu, (byte)0);
                    mem.WriteU8(c.A1 + 0x10u, (byte)0);
                    mem.WriteU8(c.A1 + 0x4u, (byte)0);
                    mem.WriteU8(c.A1 + 0x29u, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Du, (byte)0);
                    mem.WriteU8(c.A1 + 0x11u, (byte)0);
                    mem.WriteU8(c.A1 + 0x5u, (byte)0);
                    mem.WriteU8(c.A1 + 0x2Au, (byte)0);
                    mem.WriteU8(c.A1 + 0x1Eu, (byte)0);
                    mem.WriteU8(c.A1 + 0x12u, (byte)0);
                    mem.WriteU8(c.A1 + 0x6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Node 1 puts 128 in the third byte of each cleared group and uses +0x6 - h/2
                    // - 4, where h is +0x82. Nodes 2 and later put 128 in the second byte and use
                    // +0x6 + h/2 + 4. Example: +0x6 = 100 and h = 32 give 80 for node 1 and 120
                    // for the rest.
                    if (c.A2 == c.V0) {
                        c.V1 = mem.ReadU16(c.S0 + 0x82u);
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        mem.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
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
                    // All four halfwords receive the same value, so each such node starts with no
                    // vertical extent; Expand later moves two of them.
                    mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
                    L_NextPrim:
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Setup finishes in one call and moves on to the next step.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto L_StoreStep;
            L_Render:
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.V1 = mem.ReadU16(c.S0 + 0x82u);
            c.V0 = c.V0 >> 1;
            long e = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(e);
            c.HI = (uint)(e >> 32);
            c.S2 = 0x8008u << 16;
            c.S2 -= 0x101Cu;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                mem.WriteU16(c.SP + 0x28u, (ushort)0);
            } else {
                mem.WriteU16(c.SP + 0x28u, (ushort)0);
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, (byte)0);
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.V1 = mem.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    long f = (long)(int)c.V0 * (int)c.V1;
                    c.LO = (uint)(f);
                    c.HI = (uint)(f >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 1u;
                } while (true);
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Reads character bytes from the pointer in +0x7C. A 0 byte ends the text. A 1 byte
            // zeroes the halfword at SP+0x28 and sets S1 to the buffer start plus +0x80 * 8, which
            // is 16 times the value passed in A3. Any other byte goes to RBO8_BlitChar.
            c.S3 = 1u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 0x28u;
                } else {
                    c.A1 = c.SP + 0x28u;
                    c.V0 = mem.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.SP + 0x28u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // RBO8_BlitChar gets the text pointer in A0, the address of the SP+0x28 halfword
                // in A1, the buffer position in A2 and half of +0x80 in A3. Its V0 becomes the
                // next text pointer.
                c.A3 = mem.ReadU16(c.S0 + 0x80u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801A0E10u;
                RBO8_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Passes the buffer to LoadTPage. A1 is 0 from the loop exit and A2 and A3 are 0; the
            // slots at SP+0x10, +0x14 and +0x18 carry 384, +0x80 and +0x82.
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801A0E40u;
            SoTN_main.LoadTPage(c, m);
            goto L_NextStep;
            L_Expand:
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x8008_0000u;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FECu);
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0) {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        long g = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)(g);
                        c.HI = (uint)(g >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes a negative product round
                        // toward zero, like a signed division by 8.
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        // Node 0 measures from +0xA, which this block never changes, so each call
                        // sets an absolute offset instead of adding to the last one. Its byte at
                        // +0x12 drops by 16 and is copied to +0x6.
                        c.V1 = mem.ReadU16(c.A1 + 0xAu);
                        c.A0 = mem.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x6u, (byte)c.A0);
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 0x82u);
                        c.V1 = mem.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        long h = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)(h);
                        c.HI = (uint)(h >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        // Later nodes measure down from +0x22, also left unchanged here, and write
                        // +0x16 and +0xA. Their byte at +0x29 drops by 16 per call, so the 128 set
                        // by Setup reaches 0 after eight calls.
                        c.V1 = mem.ReadU16(c.A1 + 0x22u);
                        c.A0 = mem.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 0xAu, (ushort)c.V1);
                        mem.WriteU8(c.A1 + 0x29u, (byte)c.A0);
                        mem.WriteU8(c.A1 + 0x1Du, (byte)c.A0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0) break;
                    c.A2 = c.A2 + 1u;
                } while (true);
                c.A2 = c.A2 + 1u;
            }
            // Until the counter reaches 8 the step stays the same, so Expand runs again on the
            // next call.
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L_Return;
            }
            L_NextStep:
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU16(c.S0 + 0x86u, (ushort)0);
            c.V0 = c.V0 + 1u;
            L_StoreStep:
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            goto L_Return;
            L_Close:
            c.V1 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x8008_0000u;
            c.At += c.V0;
            mem.WriteU16(c.At + 0x701Eu, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 0x86u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 0x86u);
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x801A0FA4u;
                DestroyEntity_rbo8(c, m);
            }
        }
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x48u);
        c.S3 = mem.ReadU32(c.SP + 0x44u);
        c.S2 = mem.ReadU32(c.SP + 0x40u);
        c.S1 = mem.ReadU32(c.SP + 0x3Cu);
        c.S0 = mem.ReadU32(c.SP + 0x38u);
        c.SP += 0x50;
    }

    /// <summary>
    /// A0 points to halfword pairs ending with 0x00FF, and the low byte of A1 chooses the
    /// direction. For each pair, the first value is added to (if that byte is nonzero) or
    /// subtracted from (if zero) the +0x2 halfword of the object whose address is at 0x8007_0000 -
    /// 0x3C48, and the second value is added to its +0x6. Both sign-extended results go to the
    /// routine stored at 0x8004_0000 - 0x3844, with a result buffer at SP+0x10. Bit 0 of the first
    /// result word becomes S1's new low bit, and V0 returns S1's low byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_CheckColliderOffsets(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // ---- prologue ----
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x48u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x4Cu, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 0x50u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        mem.WriteU32(c.SP + 0x54u, c.RA);
        // The list is checked before the first probe, so a list that starts with 0x00FF returns 0.
        goto L_Check;
        L_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        if (c.V0 == 0) {
            // Shifting before each probe puts the first pair's result in the highest bit used.
            // Example: hit, miss, hit over three pairs returns 5, and pairs beyond eight shift out
            // of the returned byte.
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 0x8007_0000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V0 = mem.ReadU16(c.V0 + 0x2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto L_Probe;
        }
        c.V0 = 0x8007_0000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 0x2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;
        L_Probe:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x8007_0000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        c.A2 = c.SP + 0x10u;
        c.A1 = mem.ReadU16(c.V0 + 0x6u);
        c.V0 = mem.ReadU16(c.S0);
        c.A3 = 0u;
        // Both coordinates are cut to 16 bits and sign-extended, so a sum above 32767 wraps to a
        // negative value.
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x8004u << 16;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801A1068u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 1u;
        // Each pair uses four bytes: S0 moves 2 past the first value above and 2 past the second
        // here.
        if (c.V0 == 0) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
        L_Check:
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        c.A0 = mem.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 255u;
            goto L_Loop;
        }
        c.V0 = c.S2 & 255u;
        c.V0 = c.S1 & 255u;
        c.RA = mem.ReadU32(c.SP + 0x54u);
        c.S2 = mem.ReadU32(c.SP + 0x50u);
        c.S1 = mem.ReadU32(c.SP + 0x4Cu);
        c.S0 = mem.ReadU32(c.SP + 0x48u);
        c.SP += 0x58;
    }

    /// <summary>
    /// Step 0 initializes the entity, saves the +0x26 halfword of the entity whose address is at
    /// +0x80 into +0x8C, and runs the step-1 update in the same call; steps above 1 do nothing.
    /// Each update spawns a child on every sixth call and copies the +0x2 and +0x6 halfwords from
    /// the +0x80 entity. It destroys this entity once that entity's +0x26 no longer matches the
    /// saved value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityUnkId13(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // ---- prologue ----
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18u, c.RA);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
        if (c.V1 == 0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_Return;
            }
            goto L_Update;
        }
        c.A0 = 0x8018u << 16;
        c.A0 += 0xA38u;
        c.RA = 0x801A10F8u;
        RBO8_InitializeEntity(c, m);
        c.V0 = mem.ReadU32(c.S0 + 0x80u);
        c.V0 = mem.ReadU16(c.V0 + 0x26u);
        mem.WriteU16(c.S0 + 0x8Cu, (ushort)c.V0);
        L_Update:
        c.V0 = mem.ReadU8(c.S0 + 0x7Cu);
        c.V1 = c.V0 + 1u;
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU8(c.S0 + 0x7Cu, (byte)c.V1);
        } else {
            mem.WriteU8(c.S0 + 0x7Cu, (byte)c.V1);
            c.A0 = 0x8008u << 16;
            c.A0 = c.A0 - 0x27A8u;
            // RBO8_AllocEntity gets A0 = 0x8007_D858 and A1 = A0 + 0x1780.
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801A1134u;
            RBO8_AllocEntity(c, m);
            c.S1 = c.V0;
            // A zero result skips the child setup, but the counter is still reset, so the next
            // attempt comes six calls later.
            if (c.S1 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801A114Cu;
                // The child is created from this entity with A0 = 2, then gets 2 at +0x26,
                // 0x8019_F444 at +0x28 and a copy of this entity's +0x30.
                RBO8_CreateEntityFromEntity(c, m);
                c.V0 = 2u;
                mem.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                c.V0 = 0x801Au << 16;
                c.V0 = c.V0 - 0xBBCu;
                mem.WriteU32(c.S1 + 0x28u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x30u);
                mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
            }
            mem.WriteU8(c.S0 + 0x7Cu, (byte)0);
        }
        c.V0 = mem.ReadU32(c.S0 + 0x80u);
        c.V1 = mem.ReadU32(c.S0 + 0x80u);
        c.V0 = mem.ReadU16(c.V0 + 0x2u);
        mem.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 0x6u);
        c.V1 = mem.ReadU32(c.S0 + 0x80u);
        mem.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.V1 + 0x26u);
        c.V0 = mem.ReadU16(c.S0 + 0x8Cu);
        // The halfwords are copied before this check, so on its last update this entity still
        // takes the other entity's +0x2 and +0x6.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801A11ACu;
            DestroyEntity_rbo8(c, m);
        }
        L_Return:
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
    }

}
