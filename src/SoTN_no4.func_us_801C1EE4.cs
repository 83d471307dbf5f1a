using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Per-frame update for the entity in A0. On first call it sets up and reserves 0x10 nodes;
        /// each frame it lays them out as 2-wide columns from the table at 0x80181514, each split
        /// into at most two stacked strips.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C1EE4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 carries the entity across the calls, so S0 and RA are saved in a 0x18-byte frame
            // and both return paths restore them and pop it.
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0); // sw s0, $0010 (sp)
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA); // sw ra, $0014 (sp)
            // A zero halfword at 0x2C takes the one-time setup. Execution then falls through to
            // the per-frame code, which also runs on this first call.
            c.V0 = mem.ReadU16(c.S0 + 0x2C); // lhu v0, $002c (s0)
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000; // lui a0, $8018
                c.A0 = c.A0 + 0x0BBC; // addiu a0, a0, $0bbc
                c.RA = 0x801C1F14;
                InitializeEntity_no4(c, m);
                c.A0 = 0x4; // addiu a0, r0, $0004
                mem.WriteU16(c.S0 + 0x54, 0x0000); // sh r0, $0054 (s0)
                c.V0 = 0x80040000; // lui v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 0x3848); // lw v0, $c7b8 (v0)
                c.A1 = 0x10; // addiu a1, r0, $0010
                c.RA = 0x801C1F30;
                Dispatcher.Call(c, m, c.V0);
                // The result is cut to its low 16 bits and sign-extended, so 0xFFFF counts as -1
                // and removes the entity. Any other value is used as a node index.
                c.V0 = c.V0 << 16; // sll v0, v0, 16
                c.A1 = (uint)((int)c.V0 >> 16); // sra a1, v0, 16
                c.V0 = 0xFFFFFFFF; // addiu v0, r0, $ffff
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1; // sll v0, a1, 1
                    c.A0 = c.S0;
                    c.RA = 0x801C1F4C;
                    DestroyEntity_no4(c, m);
                    c.RA = mem.ReadU32(c.SP + 0x14); // lw ra, $0014 (sp)
                    c.S0 = mem.ReadU32(c.SP + 0x10); // lw s0, $0010 (sp)
                    c.SP = c.SP + 0x18; // addiu sp, sp, $0018
                    return;
                }
                // The index is multiplied by 52 through shifts and adds: ((a*3)*4+a)*4. Index 3
                // gives 156 (0x9C), which puts the first node at 0x80087088.
                c.V0 = c.A1 << 1; // sll v0, a1, 1
                c.V0 = c.V0 + c.A1; // addu v0, v0, a1
                c.V0 = c.V0 << 2; // sll v0, v0, 2
                c.V0 = c.V0 + c.A1; // addu v0, v0, a1
                c.V0 = c.V0 << 2; // sll v0, v0, 2
                c.V1 = 0x80080000; // lui v1, $8008
                c.V1 = c.V1 + 0x6FEC; // addiu v1, v1, $6fec
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 0x34); // lw v0, $0034 (s0)
                c.V1 = 0x800000; // lui v1, $0080
                // 0x64 keeps the returned index and 0x7C the first node, which each frame reads
                // back to walk the chain.
                mem.WriteU32(c.S0 + 0x84, 0x0000); // sw r0, $0084 (s0)
                mem.WriteU32(c.S0 + 0x64, c.A1); // sw a1, $0064 (s0)
                mem.WriteU32(c.S0 + 0x7C, c.A0); // sw a0, $007c (s0)
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 0x34, c.V0); // sw v0, $0034 (s0)
                if (c.A0 != 0)
                {
                    // These per-node values are written only here; the frame code never rewrites
                    // 0x1A, 0xC/0x24, 0x18/0x30 or 0x26. 0xFC and 0xFE differ by 2, the same width
                    // each column gets at 155.
                    c.A3 = 0xE; // addiu a3, r0, $000e
                    c.V1 = 0xFC; // addiu v1, r0, $00fc
                    c.V0 = 0xFE; // addiu v0, r0, $00fe
                    c.A2 = 0x1A; // addiu a2, r0, $001a
                    c.A1 = 0x8; // addiu a1, r0, $0008
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.A0 + 0x1A, (ushort)c.A3); // sh a3, $001a (a0)
                        mem.WriteU8(c.A0 + 0x24, (byte)c.V1); // sb v1, $0024 (a0)
                        mem.WriteU8(c.A0 + 0xC, (byte)c.V1); // sb v1, $000c (a0)
                        mem.WriteU8(c.A0 + 0x30, (byte)c.V0); // sb v0, $0030 (a0)
                        mem.WriteU8(c.A0 + 0x18, (byte)c.V0); // sb v0, $0018 (a0)
                        mem.WriteU16(c.A0 + 0x26, (ushort)c.A2); // sh a2, $0026 (a0)
                        mem.WriteU16(c.A0 + 0x32, (ushort)c.A1); // sh a1, $0032 (a0)
                        c.A0 = mem.ReadU32(c.A0); // lw a0, $0000 (a0)
                    } while (c.A0 != 0);
                }
            }
            c.T7 = 0x80180000; // lui t7, $8018
            c.T7 = c.T7 + 0x1514; // addiu t7, t7, $1514
            c.V0 = mem.ReadU32(c.S0 + 0x84); // lw v0, $0084 (s0)
            c.A0 = mem.ReadU32(c.S0 + 0x7C); // lw a0, $007c (s0)
            c.V0 = c.V0 + 1; // addiu v0, v0, $0001
            mem.WriteU32(c.S0 + 0x84, c.V0); // sw v0, $0084 (s0)
            c.V0 = (int)c.V0 < 14 ? 1u : 0; // slti v0, v0, $000e
            // The counter at 0x84 runs 1..13 and then 0, a period of 14 calls.
            if (c.V0 == 0) mem.WriteU32(c.S0 + 0x84, 0x0000); // sw r0, $0084 (s0)
            c.T0 = 0x80070000; // lui t0, $8007
            c.T0 = (uint)(short)mem.ReadU16(c.T0 + 0x308E); // lh t0, $308e (t0)
            c.V0 = c.T0 << 1; // sll v0, t0, 1
            c.T0 = c.T0 + c.V0; // addu t0, t0, v0
            c.V0 = c.T0; // or v0, t0, r0
            // Adding 7 before the shift rounds a negative product toward zero. -15 gives -1, where
            // a bare shift would give -2.
            if ((int)c.T0 < 0) c.V0 = c.T0 + 7; // addiu v0, t0, $0007
            c.T0 = (uint)((int)c.V0 >> 3); // sra t0, v0, 3
            c.V1 = 0x80070000; // lui v1, $8007
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092); // lh v1, $3092 (v1)
            c.V0 = 0x00000050; // addiu v0, r0, $0050
            c.A3 = c.V0 - c.V1; // subu a3, v0, v1
            // T0 is three eighths of the halfword at 0x8007308E, kept to its low 8 bits: 1000
            // gives 375, then 119.
            c.T0 = c.T0 & 0xFF; // andi t0, t0, $00ff
            if ((int)c.A3 < 0) c.A3 = 0x0; // or a3, r0, r0
            c.V0 = 0x000000B0; // addiu v0, r0, $00b0
            c.A2 = c.V0 - c.V1; // subu a2, v0, v1
            c.V0 = c.V1 << 1; // sll v0, v1, 1
            // When the halfword at 0x80073092 is over 0xB0, this whole block is skipped and every
            // node gets 8 below.
            if ((int)c.A2 >= 0)
            {
                c.V1 = c.V1 + c.V0; // addu v1, v1, v0
                c.V0 = c.V1; // or v0, v1, r0
                if ((int)c.V1 < 0) c.V0 = c.V1 + 7; // addiu v0, v1, $0007
                c.V1 = (uint)((int)c.V0 >> 3); // sra v1, v0, 3
                c.V1 = c.V1 + c.A3; // addu v1, v1, a3
                c.V0 = c.V1; // or v0, v1, r0
                // The same truncating rule applies to this remainder by 32, so the result keeps
                // the sign of the dividend: 45 gives 13 and -45 gives -13.
                if ((int)c.V1 < 0) c.V0 = c.V1 + 31; // addiu v0, v1, $001f
                c.V0 = (uint)((int)c.V0 >> 5); // sra v0, v0, 5
                c.V0 = c.V0 << 5; // sll v0, v0, 5
                c.V1 = c.V1 - c.V0; // subu v1, v1, v0
                c.A2 = c.A2 - c.A3; // subu a2, a2, a3
                c.V0 = c.V1 + c.A2; // addu v0, v1, a2
                // Example with 0 at 0x80073092: top A3 = 80, height 176 - 80 = 96, offset (0 + 80)
                // mod 32 = 16. 16 + 96 = 112 is over 96, so the first strip gets 96 - 16 = 80 rows
                // and T6 gets the other 16.
                c.V0 = (int)c.V0 < 97 ? 1u : 0; // slti v0, v0, $0061
                c.A1 = c.A2; // or a1, a2, r0
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000060; // addiu v0, r0, $0060
                    c.A1 = c.V0 - c.V1; // subu a1, v0, v1
                }
                c.T6 = c.A2 - c.A1; // subu t6, a2, a1
                c.A2 = c.A1; // or a2, a1, r0
                c.A1 = c.A1 + c.A3; // addu a1, a1, a3
                // V1 - 0x7C equals V1 + 0x84 once stored as a byte. The first strip's bytes at
                // 0xD/0x19 start V1 rows into a 96-row band based at 0x84, and the second strip
                // (T8 to T2) restarts at 0x84.
                c.V0 = c.V1 - 0x7C; // addiu v0, v1, $ff84
                c.T5 = c.V0; // or t5, v0, r0
                c.T4 = c.V0 + c.A2; // addu t4, v0, a2
                c.T3 = c.A3; // or t3, a3, r0
                c.A2 = c.A1; // or a2, a1, r0
                c.T9 = 0x0071; // addiu t9, r0, $0071
                c.T8 = 0x0084; // addiu t8, r0, $0084
                c.T2 = c.T6 - 0x7C; // addiu t2, t6, $ff84
                c.V0 = mem.ReadU32(c.S0 + 0x84); // lw v0, $0084 (s0)
                // The second strip's rows continue from A2 (top plus first height) for T6 more
                // rows, so both strips together cover the height from 109.
                c.T1 = c.A1 + c.T6; // addu t1, a1, t6
                // With the 14-step counter, the halfword at 0xE ranges over 0x90..0x9D.
                c.A3 = c.V0 + 0x90; // addiu a3, v0, $0090
                // The walk ends only through the break below, so the table at 0x80181514 must hold
                // an entry at least 256 above the 0..255 value in T0. Every in-range entry before
                // it takes one node, or two when the band wraps, so those entries must not need
                // more than the 0x10 nodes reserved.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = (uint)(short)mem.ReadU16(c.T7); // lh v1, $0000 (t7)
                    c.V1 = c.V1 - c.T0; // subu v1, v1, t0
                    c.V0 = (int)c.V1 < -2 ? 1u : 0; // slti v0, v1, -2
                    // The table pointer advances before the skip test, so a skipped entry is still
                    // used up. Moving this below the continue would reread the same entry forever.
                    c.T7 = c.T7 + 2; // addiu t7, t7, $0002
                    if (c.V0 != 0) continue;
                    c.V0 = (int)c.V1 < 256 ? 1u : 0; // slti v0, v1, $0100
                    // Each column is 2 wide, so an entry at -2 still spans -2..0.
                    c.A1 = c.V1 + 2; // addiu a1, v1, $0002
                    // Entries are read in order, and the first one 256 or more past T0 stops the
                    // walk. Any entry after it is never drawn, even if it would fall in range.
                    if (c.V0 == 0) break;
                    c.V0 = c.V1; // or v0, v1, r0
                    mem.WriteU16(c.A0 + 0xE, (ushort)c.A3); // sh a3, $000e (a0)
                    mem.WriteU8(c.A0 + 0x19, (byte)c.T5); // sb t5, $0019 (a0)
                    mem.WriteU8(c.A0 + 0xD, (byte)c.T5); // sb t5, $000d (a0)
                    mem.WriteU8(c.A0 + 0x31, (byte)c.T4); // sb t4, $0031 (a0)
                    mem.WriteU8(c.A0 + 0x25, (byte)c.T4); // sb t4, $0025 (a0)
                    mem.WriteU16(c.A0 + 0x20, (ushort)c.V0); // sh v0, $0020 (a0)
                    mem.WriteU16(c.A0 + 0x8, (ushort)c.V0); // sh v0, $0008 (a0)
                    mem.WriteU16(c.A0 + 0x2C, (ushort)c.A1); // sh a1, $002c (a0)
                    mem.WriteU16(c.A0 + 0x14, (ushort)c.A1); // sh a1, $0014 (a0)
                    mem.WriteU16(c.A0 + 0x16, (ushort)c.T3); // sh t3, $0016 (a0)
                    mem.WriteU16(c.A0 + 0xA, (ushort)c.T3); // sh t3, $000a (a0)
                    mem.WriteU16(c.A0 + 0x2E, (ushort)c.A2); // sh a2, $002e (a0)
                    mem.WriteU16(c.A0 + 0x22, (ushort)c.A2); // sh a2, $0022 (a0)
                    mem.WriteU16(c.A0 + 0x32, (ushort)c.T9); // sh t9, $0032 (a0)
                    c.A0 = mem.ReadU32(c.A0); // lw a0, $0000 (a0)
                    // The second node is written only when the band wraps. Otherwise it is left
                    // for the next entry or for the loop after the walk.
                    if (c.T6 != 0)
                    {
                        mem.WriteU16(c.A0 + 0xE, (ushort)c.A3); // sh a3, $000e (a0)
                        mem.WriteU8(c.A0 + 0x19, (byte)c.T8); // sb t8, $0019 (a0)
                        mem.WriteU8(c.A0 + 0xD, (byte)c.T8); // sb t8, $000d (a0)
                        mem.WriteU8(c.A0 + 0x31, (byte)c.T2); // sb t2, $0031 (a0)
                        mem.WriteU8(c.A0 + 0x25, (byte)c.T2); // sb t2, $0025 (a0)
                        mem.WriteU16(c.A0 + 0x20, (ushort)c.V0); // sh v0, $0020 (a0)
                        mem.WriteU16(c.A0 + 0x8, (ushort)c.V0); // sh v0, $0008 (a0)
                        mem.WriteU16(c.A0 + 0x2C, (ushort)c.A1); // sh a1, $002c (a0)
                        mem.WriteU16(c.A0 + 0x14, (ushort)c.A1); // sh a1, $0014 (a0)
                        mem.WriteU16(c.A0 + 0x16, (ushort)c.A2); // sh a2, $0016 (a0)
                        mem.WriteU16(c.A0 + 0xA, (ushort)c.A2); // sh a2, $000a (a0)
                        mem.WriteU16(c.A0 + 0x2E, (ushort)c.T1); // sh t1, $002e (a0)
                        mem.WriteU16(c.A0 + 0x22, (ushort)c.T1); // sh t1, $0022 (a0)
                        mem.WriteU16(c.A0 + 0x32, (ushort)c.T9); // sh t9, $0032 (a0)
                        c.A0 = mem.ReadU32(c.A0); // lw a0, $0000 (a0)
                    }
                }
            }
            // Nodes not filled this frame get 8, the same value setup gives every node, so a node
            // used last frame but not now does not keep 0x71 or 0x73.
            c.V0 = 0x00000008; // addiu v0, r0, $0008
            while (c.A0 != 0)
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A0 + 0x32, (ushort)c.V0); // sh v0, $0032 (a0)
                c.A0 = mem.ReadU32(c.A0); // lw a0, $0000 (a0)
            }
            c.RA = mem.ReadU32(c.SP + 0x14); // lw ra, $0014 (sp)
            c.S0 = mem.ReadU32(c.SP + 0x10); // lw s0, $0010 (sp)
            c.SP = c.SP + 0x18; // addiu sp, sp, $0018
            return;
        }

        /// <summary>
        /// Per-frame update for the entity in A0, using two reserved nodes: one strip, plus a
        /// second when the 96-row band wraps, placed around the halfword at entity offset 0x2. The
        /// halfword at 0x30 picks a 27-wide or a 14-wide variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C21AC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32(c.SP + 0x10, c.S0); // sw s0, $0010 (sp)
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18, c.RA); // sw ra, $0018 (sp)
            mem.WriteU32(c.SP + 0x14, c.S1); // sw s1, $0014 (sp)
            c.V0 = mem.ReadU16(c.S0 + 0x2C); // lhu v0, $002c (s0)
            // S1 is read before InitializeEntity_no4 runs, so on the setup call the choice below
            // uses the halfword at 0x30 as it stood on entry.
            c.S1 = mem.ReadU16(c.S0 + 0x30); // lhu s1, $0030 (s0)
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000; // lui a0, $8018
                c.A0 = c.A0 + 0x0BA4; // addiu a0, a0, $0ba4
                c.RA = 0x801C21E0;
                InitializeEntity_no4(c, m);
                c.A0 = 0x4; // addiu a0, r0, $0004
                mem.WriteU16(c.S0 + 0x54, 0x0000); // sh r0, $0054 (s0)
                c.V0 = 0x80040000; // lui v0, $8004
                c.V0 = mem.ReadU32(c.V0 - 0x3848); // lw v0, $c7b8 (v0)
                c.A1 = 0x2; // addiu a1, r0, $0002
                c.RA = 0x801C21FC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16; // sll v0, v0, 16
                // The result is sign-extended the same way as in the other object; only -1 removes
                // the entity.
                c.A0 = (uint)((int)c.V0 >> 16); // sra a0, v0, 16
                c.V0 = 0xFFFFFFFF; // addiu v0, r0, $ffff
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1; // sll v0, a0, 1
                    c.A0 = c.S0;
                    c.RA = 0x801C2218;
                    DestroyEntity_no4(c, m);
                    c.RA = mem.ReadU32(c.SP + 0x18); // lw ra, $0018 (sp)
                    c.S1 = mem.ReadU32(c.SP + 0x14); // lw s1, $0014 (sp)
                    c.S0 = mem.ReadU32(c.SP + 0x10); // lw s0, $0010 (sp)
                    c.SP = c.SP + 0x20; // addiu sp, sp, $0020
                    return;
                }
                c.V0 = c.A0 << 1; // sll v0, a0, 1
                c.V0 = c.V0 + c.A0; // addu v0, v0, a0
                c.V0 = c.V0 << 2; // sll v0, v0, 2
                c.V0 = c.V0 + c.A0; // addu v0, v0, a0
                c.V0 = c.V0 << 2; // sll v0, v0, 2
                c.V1 = 0x80080000; // lui v1, $8008
                c.V1 = c.V1 + 0x6FEC; // addiu v1, v1, $6fec
                c.A1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 0x34); // lw v0, $0034 (s0)
                c.V1 = 0xC0800000; // lui v1, $c080
                mem.WriteU32(c.S0 + 0x64, c.A0); // sw a0, $0064 (s0)
                mem.WriteU32(c.S0 + 0x7C, c.A1); // sw a1, $007c (s0)
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 0x34, c.V0); // sw v0, $0034 (s0)
                if (c.A1 != 0)
                {
                    c.A3 = c.S1 & 0xFFFF; // andi a3, s1, $ffff
                    c.T3 = 0xF; // addiu t3, r0, $000f
                    c.A2 = 0x82; // addiu a2, r0, $0082
                    c.A0 = 0x9D; // addiu a0, r0, $009d
                    c.T2 = 0xE; // addiu t2, r0, $000e
                    c.V1 = 0xE9; // addiu v1, r0, $00e9
                    c.V0 = 0xF7; // addiu v0, r0, $00f7
                    c.T1 = 0x62; // addiu t1, r0, $0062
                    c.T0 = 0x8; // addiu t0, r0, $0008
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The u spans match the frame widths: 0x9D - 0x82 = 27 for a nonzero 0x30,
                        // and 0xF7 - 0xE9 = 14 otherwise, as at 335/346 and 370/376.
                        if (c.A3 != 0)
                        {
                            mem.WriteU16(c.A1 + 0x1A, (ushort)c.T3); // sh t3, $001a (a1)
                            mem.WriteU8(c.A1 + 0x24, (byte)c.A2); // sb a2, $0024 (a1)
                            mem.WriteU8(c.A1 + 0xC, (byte)c.A2); // sb a2, $000c (a1)
                            mem.WriteU8(c.A1 + 0x30, (byte)c.A0); // sb a0, $0030 (a1)
                            mem.WriteU8(c.A1 + 0x18, (byte)c.A0); // sb a0, $0018 (a1)
                        }
                        else
                        {
                            mem.WriteU16(c.A1 + 0x1A, (ushort)c.T2); // sh t2, $001a (a1)
                            mem.WriteU8(c.A1 + 0x24, (byte)c.V1); // sb v1, $0024 (a1)
                            mem.WriteU8(c.A1 + 0xC, (byte)c.V1); // sb v1, $000c (a1)
                            mem.WriteU8(c.A1 + 0x30, (byte)c.V0); // sb v0, $0030 (a1)
                            mem.WriteU8(c.A1 + 0x18, (byte)c.V0); // sb v0, $0018 (a1)
                        }
                        mem.WriteU16(c.A1 + 0x26, (ushort)c.T1); // sh t1, $0026 (a1)
                        mem.WriteU16(c.A1 + 0x32, (ushort)c.T0); // sh t0, $0032 (a1)
                        c.A1 = mem.ReadU32(c.A1); // lw a1, $0000 (a1)
                    } while (c.A1 != 0);
                }
            }
            c.V0 = mem.ReadU32(c.S0 + 0x84); // lw v0, $0084 (s0)
            c.A1 = mem.ReadU32(c.S0 + 0x7C); // lw a1, $007c (s0)
            c.V0 = c.V0 + 1; // addiu v0, v0, $0001
            mem.WriteU32(c.S0 + 0x84, c.V0); // sw v0, $0084 (s0)
            c.V0 = (int)c.V0 < 14 ? 1u : 0; // slti v0, v0, $000e
            if (c.V0 == 0) mem.WriteU32(c.S0 + 0x84, 0x0000); // sw r0, $0084 (s0)
            c.A3 = (uint)(short)mem.ReadU16(c.S0 + 0x6); // lh a3, $0006 (s0)
            c.A0 = 0x80070000; // lui a0, $8007
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x3092); // lh a0, $3092 (a0)
            // A negative halfword at entity offset 0x6 draws nothing, and both nodes get 8 below.
            // Otherwise it is the total strip height.
            if ((int)c.A3 >= 0)
            {
                c.V0 = c.A0; // or v0, a0, r0
                if ((int)c.A0 < 0) c.V0 = c.A0 + 0x1F; // addiu v0, a0, $001f
                c.V0 = (uint)((int)c.V0 >> 5); // sra v0, v0, 5
                c.V0 = c.V0 << 5; // sll v0, v0, 5
                c.A0 = c.A0 - c.V0; // subu a0, a0, v0
                c.V0 = mem.ReadU32(c.S0 + 0x84); // lw v0, $0084 (s0)
                // With the 14-step counter, this ranges over 0xB0..0xBD.
                c.T1 = c.V0 + 0xB0; // addiu t1, v0, $00b0
                c.V0 = c.A0 + c.A3; // addu v0, a0, a3
                // Example: remainder 20 and height 90 give 110, which is over 96. The first strip
                // takes 76 rows and T0 gets the remaining 14.
                c.V0 = (int)c.V0 < 97 ? 1u : 0; // slti v0, v0, $0061
                if (c.V0 != 0)
                {
                    c.V0 = c.A3; // or v0, a3, r0
                }
                else
                {
                    c.V0 = 0x00000060; // addiu v0, r0, $0060
                    c.V0 = c.V0 - c.A0; // subu v0, v0, a0
                }
                c.T0 = c.A3 - c.V0; // subu t0, a3, v0
                c.A3 = c.V0; // or a3, v0, r0
                mem.WriteU16(c.A1 + 0xE, (ushort)c.T1); // sh t1, $000e (a1)
                if (c.S1 != 0)
                {
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x2); // lh v1, $0002 (s0)
                    c.V0 = c.A0 + 4; // addiu v0, a0, $0004
                    mem.WriteU8(c.A1 + 0x19, (byte)c.V0); // sb v0, $0019 (a1)
                    mem.WriteU8(c.A1 + 0xD, (byte)c.V0); // sb v0, $000d (a1)
                    c.V0 = 0x73; // addiu v0, r0, $0073
                    mem.WriteU16(c.A1 + 0x32, (ushort)c.V0); // sh v0, $0032 (a1)
                    c.A0 = c.V1 - 0xD; // addiu a0, v1, $fff3
                    c.V1 = c.V1 + 0xE; // addiu v1, v1, $000e
                }
                else
                {
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x2); // lh v1, $0002 (s0)
                    // A0 - 0x7C is A0 + 0x84 as a byte, so this variant reads a band based at
                    // 0x84; the other one starts at 4.
                    c.V0 = c.A0 - 0x7C; // addiu v0, a0, $ff84
                    mem.WriteU8(c.A1 + 0x19, (byte)c.V0); // sb v0, $0019 (a1)
                    mem.WriteU8(c.A1 + 0xD, (byte)c.V0); // sb v0, $000d (a1)
                    c.V0 = 0x73; // addiu v0, r0, $0073
                    mem.WriteU16(c.A1 + 0x32, (ushort)c.V0); // sh v0, $0032 (a1)
                    c.A0 = c.V1 - 0x7; // addiu a0, v1, $fff9
                    c.V1 = c.V1 + 0x7; // addiu v1, v1, $0007
                }
                mem.WriteU16(c.A1 + 0x2C, (ushort)c.V1); // sh v1, $002c (a1)
                mem.WriteU16(c.A1 + 0x14, (ushort)c.V1); // sh v1, $0014 (a1)
                c.A2 = c.A0; // or a2, a0, r0
                // This reads back the byte just stored at 0xD, so the sum below wraps within a
                // byte. It must stay after the writes at 331/342.
                c.V0 = mem.ReadU8(c.A1 + 0xD); // lbu v0, $000d (a1)
                c.V1 = c.A3; // or v1, a3, r0
                mem.WriteU16(c.A1 + 0x20, (ushort)c.A2); // sh a2, $0020 (a1)
                mem.WriteU16(c.A1 + 0x8, (ushort)c.A2); // sh a2, $0008 (a1)
                mem.WriteU16(c.A1 + 0x16, (ushort)0); // sh r0, $0016 (a1)
                mem.WriteU16(c.A1 + 0xA, (ushort)0); // sh r0, $000a (a1)
                mem.WriteU16(c.A1 + 0x2E, (ushort)c.V1); // sh v1, $002e (a1)
                mem.WriteU16(c.A1 + 0x22, (ushort)c.V1); // sh v1, $0022 (a1)
                c.V0 = c.V0 + c.A3; // addu v0, v0, a3
                mem.WriteU8(c.A1 + 0x31, (byte)c.V0); // sb v0, $0031 (a1)
                mem.WriteU8(c.A1 + 0x25, (byte)c.V0); // sb v0, $0025 (a1)
                c.A1 = mem.ReadU32(c.A1); // lw a1, $0000 (a1)
                if (c.T0 != 0)
                {
                    mem.WriteU16(c.A1 + 0xE, (ushort)c.T1); // sh t1, $000e (a1)
                    if (c.S1 != 0)
                    {
                        // The second strip restarts at the band base (4 or 0x84) and runs T0 rows,
                        // stacked below the first at rows A3..A3+T0.
                        c.V1 = c.T0 + 4; // addiu v1, t0, $0004
                        c.A0 = c.A0 + 0x1B; // addiu a0, a0, $001b
                        c.V0 = 0x4; // addiu v0, r0, $0004
                    }
                    else
                    {
                        c.V1 = c.T0 - 0x7C; // addiu v1, t0, $ff84
                        c.A0 = c.A0 + 0xE; // addiu a0, a0, $000e
                        c.V0 = 0x0084; // addiu v0, r0, $0084
                    }
                    mem.WriteU8(c.A1 + 0x19, (byte)c.V0); // sb v0, $0019 (a1)
                    mem.WriteU8(c.A1 + 0xD, (byte)c.V0); // sb v0, $000d (a1)
                    c.V0 = 0x73; // addiu v0, r0, $0073
                    mem.WriteU8(c.A1 + 0x31, (byte)c.V1); // sb v1, $0031 (a1)
                    mem.WriteU8(c.A1 + 0x25, (byte)c.V1); // sb v1, $0025 (a1)
                    mem.WriteU16(c.A1 + 0x20, (ushort)c.A2); // sh a2, $0020 (a1)
                    mem.WriteU16(c.A1 + 0x8, (ushort)c.A2); // sh a2, $0008 (a1)
                    mem.WriteU16(c.A1 + 0x2C, (ushort)c.A0); // sh a0, $002c (a1)
                    mem.WriteU16(c.A1 + 0x14, (ushort)c.A0); // sh a0, $0014 (a1)
                    mem.WriteU16(c.A1 + 0x32, (ushort)c.V0); // sh v0, $0032 (a1)
                    c.V1 = c.A3 + c.T0; // addu v1, a3, t0
                    c.V0 = c.A3; // or v0, a3, r0
                    mem.WriteU16(c.A1 + 0x16, (ushort)c.V0); // sh v0, $0016 (a1)
                    mem.WriteU16(c.A1 + 0xA, (ushort)c.V0); // sh v0, $000a (a1)
                    mem.WriteU16(c.A1 + 0x2E, (ushort)c.V1); // sh v1, $002e (a1)
                    mem.WriteU16(c.A1 + 0x22, (ushort)c.V1); // sh v1, $0022 (a1)
                    c.A1 = mem.ReadU32(c.A1); // lw a1, $0000 (a1)
                }
            }
            c.V0 = 0x00000008; // addiu v0, r0, $0008
            while (c.A1 != 0)
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 0x32, (ushort)c.V0); // sh v0, $0032 (a1)
                c.A1 = mem.ReadU32(c.A1); // lw a1, $0000 (a1)
            }
            c.RA = mem.ReadU32(c.SP + 0x18); // lw ra, $0018 (sp)
            c.S1 = mem.ReadU32(c.SP + 0x14); // lw s1, $0014 (sp)
            c.S0 = mem.ReadU32(c.SP + 0x10); // lw s0, $0010 (sp)
            c.SP = c.SP + 0x20; // addiu sp, sp, $0020
        }
    }
}
