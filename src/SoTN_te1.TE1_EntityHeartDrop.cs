/*
 * Holds update and spawn routines for entity records, working on a register-level CpuContext and
 * guest memory. Each method takes its arguments in A0–A3, and the spawners also read the caller's
 * stack. Each saves the callee-saved registers it uses in its own frame and restores them before
 * returning. Records share a layout: a step halfword at +0x2C separates one-time setup (step 0)
 * from later calls, +0x26 and +0x28 receive an id and a code address on newly allocated records,
 * +0x30 holds a parameter, and +2/+6 are halfwords set from a source record plus offsets.
 * func_801C6FE4_te1 walks a terminated list of offset pairs, calls a routine through a pointer for
 * each, and packs the answers into a bitmask.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityHeartDrop(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 0x18-byte frame; only RA is saved in it, and it is restored at L1 on every
        // exit.
        c.SP -= 0x18;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 0x10, c.RA);
        // Step 0 is setup; any other step goes to the later branch, which first records in V0
        // whether the step is below 5 for the test further down.
        c.V0 = mem.ReadU16(c.A2 + 0x2C);
        if (c.V0 != 0x0) {
            c.V0 = c.V0 < 0x5u ? 1u : 0u;
        } else {
            c.V0 = c.V0 < 0x5u ? 1u : 0u;
            c.V0 = mem.ReadU16(c.A2 + 0x30);
            c.V1 = c.V0;
            c.A0 = c.V1 & 0xFFFF;
            // The parameter is a bit number into a byte array at 0x80040000 - 0x4118: byte
            // parameter >> 3, bit parameter & 7, so parameter 11 means byte 1, bit 3.
            c.V0 = c.A0 >>> 3;
            // Keeps the raw parameter at +0xB4 because +0x30 is overwritten below; the later step
            // uses +0xB4 to address the same bit.
            mem.WriteU16(c.A2 + 0xB4, (ushort)(c.V1));
            c.At = 0x80040000;
            c.At += c.V0;
            c.V0 = mem.ReadU8(c.At - 0x4118);
            c.V1 = c.V1 & 0x7;
            c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 0x1F));
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0) {
                c.V0 = c.A0 << 1;
            } else {
                // A set bit sends the record straight to TE1_DestroyEntity and skips the handler
                // call at L0.
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x801C6F24;
                TE1_DestroyEntity(c,m);
                goto L1;
            }
            c.At = 0x80180000;
            c.At += c.V0;
            // Halfword table at 0x80181858 indexed by the parameter (hence the << 1); entries
            // below 0x80 select the handler at 0x801C5388, others select 0x801C5D94 and lose 0x80.
            c.V1 = mem.ReadU16(c.At + 0x1858);
            c.V0 = c.V1 < 0x80u ? 1u : 0u;
            if (c.V0 != 0x0) {
                c.V0 = 0x801C0000;
                c.V0 = c.V0 + 0x5388;
                mem.WriteU32(c.A2 + 0xB8, c.V0);
            } else {
                c.V0 = 0x801C0000;
                c.V0 = c.V0 + 0x5D94;
                mem.WriteU32(c.A2 + 0xB8, c.V0);
                c.V1 = c.V1 - 0x80;
            }
            // The reduced entry plus 0x8000 replaces the parameter at +0x30, so an entry of 0x85
            // selects the second handler and stores 0x8005.
            c.V0 = 0x8000;
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A2 + 0x30, (ushort)(c.V0));
            goto L0;
        }
        c.V1 = mem.ReadU16(c.A2 + 0xB4);
        // Only steps 1–4 reach the bit update, and only when the byte at +0x48 is non-zero; steps
        // 5 and up go straight to the handler.
        if (c.V0 != 0x0) {
            c.V0 = mem.ReadU8(c.A2 + 0x48);
            if (c.V0 == 0x0) {
                c.A1 = c.V1 >>> 3;
            } else {
                c.A1 = c.V1 >>> 3;
                c.A0 = c.V1 & 0x7;
                c.V0 = 0x1;
                c.At = 0x80040000;
                c.At += c.A1;
                c.V1 = mem.ReadU8(c.At - 0x4118);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V1 = c.V1 | c.V0;
                c.V0 = 0x5;
                c.At = 0x80040000;
                c.At += c.A1;
                // Once the bit is set, any later step-0 call with the same parameter destroys its
                // record; moving the step to 5 stops this block from running again.
                mem.WriteU8(c.At - 0x4118, (byte)(c.V1));
                mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V0));
            }
        }
        L0:
        c.V0 = mem.ReadU32(c.A2 + 0xB8);
        c.A0 = c.A2;
        c.RA = 0x801C6FD4;
        Dispatcher.Call(c, m, c.V0);
        L1:
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
    /// <summary>
    /// Walks halfword pairs at A0 and, for each, calls the routine whose address is read from
    /// 0x80040000 - 0x3948, with A0 and A1 built from the pair and A2 pointing at a stack buffer.
    /// Bit 0 of the buffer's first word becomes one bit of the result, which is returned in V0 as
    /// its low 8 bits, with the first pair in the highest used bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C6FE4_te1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x48, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x4C, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 0x50, c.S2);
        c.S2 = c.A1;
        c.V0 = 0xFF;
        mem.WriteU32(c.SP + 0x54, c.RA);
        // The terminator test at L2 runs before the first pair, so a list starting with 0x00FF
        // calls nothing and returns 0.
        goto L2;
        L0:
        Interrupts.Poll(c, m);
        // A1's low byte chooses the sign of the first offset: non-zero adds it to the halfword at
        // +2 of the record pointed to from 0x80070000 - 0x3D94, zero subtracts it.
        if (c.V0 == 0x0) {
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            c.V0 = mem.ReadU16(c.V0 + 0x2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 0x2);
        c.S0 = c.S0 + 2;
        c.V0 = c.V0 - c.V1;
        L1:
        c.A0 = c.V0;
        // Both arguments are cut to signed 16 bits; the second is that record's +6 halfword plus
        // the pair's second value.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.A2 = c.SP + 0x10;
        c.A1 = mem.ReadU16(c.V0 + 0x6);
        c.V0 = mem.ReadU16(c.S0);
        c.A3 = 0x0;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3948);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C7088;
        Dispatcher.Call(c, m, c.V0);
        // Only bit 0 of the word the call left at SP + 0x10 is used.
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0x0) {
            c.S0 = c.S0 + 2;
        } else {
            c.S0 = c.S0 + 2;
            // With two pairs where only the first reports bit 0, S1 goes 0 → 1 → 2 and the method
            // returns 2; pairs beyond the eighth push earlier bits out of the returned byte.
            c.S1 = c.S1 | 0x1;
        }
        c.V0 = 0xFF;
        L2:
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        c.A0 = mem.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 0xFF;
            goto L0;
        }
        c.V0 = c.S2 & 0xFF;
        c.V0 = c.S1 & 0xFF;
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S2 = mem.ReadU32(c.SP + 0x50);
        c.S1 = mem.ReadU32(c.SP + 0x4C);
        c.S0 = mem.ReadU32(c.SP + 0x48);
        c.SP += 0x58;
    }
    /// <summary>
    /// Follows a parent record whose address is at +0x80. On each call it copies the parent's +2
    /// and +6 halfwords, spawns a child on every sixth call, and destroys itself once the parent's
    /// +0x26 halfword differs from the copy saved at setup. Steps other than 0 and 1 return without
    /// doing anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityUnkId13(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 0x2C);
        if (c.V1 == 0x0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        // Step 0 runs TE1_InitializeEntity with the data at 0x801809BC, saves the parent's +0x26
        // at +0x8C, then continues into the same code as step 1.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x9BC;
        c.RA = 0x801C7118;
        TE1_InitializeEntity(c,m);
        c.V0 = mem.ReadU32(c.S0 + 0x80);
        c.V0 = mem.ReadU16(c.V0 + 0x26);
        mem.WriteU16(c.S0 + 0x8C, (ushort)(c.V0));
        L0:
        c.V0 = mem.ReadU8(c.S0 + 0x7C);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 < 0x5u ? 1u : 0u;
        if (c.V0 != 0x0) {
            mem.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
        } else {
            mem.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C7154;
            // Allocation searches from 0x80080000 - 0x2CF8 over 0x1780 bytes; a zero result skips
            // the child setup, but the counter is still reset.
            TE1_AllocEntity(c,m);
            c.S1 = c.V0;
            if (c.S1 == 0x0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801C716C;
                // The child is filled from this record by TE1_CreateEntityFromEntity with A0 = 2,
                // then given id 2 at +0x26, the address 0x801C5BC0 at +0x28 and this record's
                // +0x30 parameter.
                TE1_CreateEntityFromEntity(c,m);
                c.V0 = 0x2;
                mem.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C0000;
                c.V0 = c.V0 + 0x5BC0;
                mem.WriteU32(c.S1 + 0x28, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                mem.WriteU16(c.S1 + 0x30, (ushort)(c.V0));
            }
            mem.WriteU8(c.S0 + 0x7C, (byte)(0x0));
        }
        c.V0 = mem.ReadU32(c.S0 + 0x80);
        c.V1 = mem.ReadU32(c.S0 + 0x80);
        c.V0 = mem.ReadU16(c.V0 + 0x2);
        mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.V1 + 0x6);
        c.V1 = mem.ReadU32(c.S0 + 0x80);
        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
        c.V1 = mem.ReadU16(c.V1 + 0x26);
        c.V0 = mem.ReadU16(c.S0 + 0x8C);
        // A mismatch destroys this record only after the +2/+6 copy has been made.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801C71CC;
            TE1_DestroyEntity(c,m);
        }
        L1:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
    /// <summary>
    /// Allocates as many records as A1's low byte, with zero allocating none. Each gets id 0x14,
    /// address 0x801C73FC at +0x28, A2's low byte at +0x30, and +0x24 one above the source's. +2
    /// starts at source +2 plus A3, and +6 is source +6 plus the word at the caller's SP + 0x10.
    /// The byte at caller SP + 0x14 is a starting index, and the word at SP + 0x18 is a signed
    /// 16-bit step added to +2 between records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x40;
        c.V1 = mem.ReadU32(c.SP + 0x50);
        mem.WriteU32(c.SP + 0x24, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = 0x0;
        mem.WriteU32(c.SP + 0x28, c.S4);
        c.S4 = c.A1;
        mem.WriteU32(c.SP + 0x34, c.S7);
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.FP);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = mem.ReadU16(c.S3 + 0x6);
        c.S2 = mem.ReadU8(c.SP + 0x54);
        c.FP = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S3 + 0x2);
        c.V1 = mem.ReadU32(c.SP + 0x58);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFF;
        if ((int)c.V0 <= 0x0) {
            c.S7 = c.A2;
        } else {
            c.S7 = c.A2;
            c.S5 = 0x80080000;
            c.S5 = c.S5 - 0x5BF8;
            c.V0 = c.V1 << 16;
            // Example: source +2 = 100, A3 = 0, count 3 and step 8 give +2 values 100, 108 and
            // 116.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780;
                c.RA = 0x801C7264;
                TE1_AllocEntity(c,m);
                c.A0 = c.V0;
                if (c.A0 == 0x0) {
                    c.V0 = 0x14;
                } else {
                    c.V0 = 0x14;
                    mem.WriteU16(c.A0 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 + 0x73FC;
                    mem.WriteU32(c.A0 + 0x28, c.V0);
                    c.V0 = c.S7 & 0xFF;
                    mem.WriteU16(c.A0 + 0x30, (ushort)(c.V0));
                    c.V0 = c.S2 + c.S0;
                    // Index plus loop count goes to +0x94, the byte TE1_EntityExplosionVariants
                    // uses to pick its +0xC word. The same index also selects a halfword from
                    // 0x801818A8, written to both +0x1A and +0x1C.
                    mem.WriteU8(c.A0 + 0x94, (byte)(c.V0));
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    mem.WriteU16(c.A0 + 0x02, (ushort)(c.S1));
                    mem.WriteU16(c.A0 + 0x06, (ushort)(c.FP));
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.V1 = mem.ReadU16(c.At + 0x18A8);
                    c.V0 = 0x3;
                    mem.WriteU8(c.A0 + 0x19, (byte)(c.V0));
                    mem.WriteU16(c.A0 + 0x1A, (ushort)(c.V1));
                    mem.WriteU16(c.A0 + 0x1C, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S3 + 0x24);
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU16(c.A0 + 0x24, (ushort)(c.V0));
                }
                // A failed allocation still counts toward the total and still advances +2 by the
                // step.
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 0xFF;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0x0) {
                    break;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.FP = mem.ReadU32(c.SP + 0x38);
        c.S7 = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }
    /// <summary>
    /// Runs the same allocation loop as the spawner above, but each record gets id 0x15, address
    /// 0x801C74EC at +0x28 and its own loop index at +0x30. The +6 offset is at the caller's SP +
    /// 0x10 and the signed 16-bit step at SP + 0x18.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityGreyPuffSpawner(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x38;
        c.V1 = mem.ReadU32(c.SP + 0x48);
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.S0);
        mem.WriteU32(c.SP + 0x34, c.RA);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x2C, c.S5);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = mem.ReadU16(c.S2 + 0x6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S2 + 0x2);
        c.V1 = mem.ReadU32(c.SP + 0x50);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFF;
        if ((int)c.V0 <= 0x0) {
            c.S0 = 0x0;
        } else {
            c.S0 = 0x0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x5BF8;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801C7384;
                TE1_AllocEntity(c,m);
                c.V1 = c.V0;
                if (c.V1 == 0x0) {
                    c.V0 = 0x15;
                } else {
                    c.V0 = 0x15;
                    mem.WriteU16(c.V1 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 + 0x74EC;
                    mem.WriteU32(c.V1 + 0x28, c.V0);
                    mem.WriteU16(c.V1 + 0x02, (ushort)(c.S1));
                    mem.WriteU16(c.V1 + 0x06, (ushort)(c.S6));
                    // This 0, 1, 2… index at +0x30 is what func_801C74EC_te1 uses to select its
                    // table entries.
                    mem.WriteU16(c.V1 + 0x30, (ushort)(c.S0));
                    c.V0 = mem.ReadU16(c.S2 + 0x24);
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU16(c.V1 + 0x24, (ushort)(c.V0));
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S3 & 0xFF;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0x0) {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP += 0x38;
    }
    /// <summary>
    /// Step 0 sets the record up once and moves it to step 1. Each later call increments +0x52,
    /// subtracts the +0xC word from the +4 word, and bumps +0x56 on even counter values. The record
    /// is destroyed once the counter exceeds a limit chosen by +0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityExplosionVariants(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        c.A2 = c.A0;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = mem.ReadU16(c.A2 + 0x2C);
        if (c.V0 != 0x0) {
            c.A0 = 0x0C000000;
        } else {
            c.A0 = 0x0C000000;
            c.A0 = c.A0 | 0x2000;
            // +0x94 picks a word from 0x801818E0 (hence << 2) that is stored at +0xC, and +0x30
            // picks the starting +0x56 byte from 0x801818F8.
            c.V0 = mem.ReadU8(c.A2 + 0x94);
            c.V1 = mem.ReadU16(c.A2 + 0x2C);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 0x18E0);
            c.V1 = c.V1 + 1;
            mem.WriteU32(c.A2 + 0x0034, c.A0);
            c.A0 = mem.ReadU16(c.A2 + 0x30);
            c.V0 = 0x8195;
            mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
            c.V0 = 0x2;
            mem.WriteU16(c.A2 + 0x0054, (ushort)(c.V0));
            mem.WriteU32(c.A2 + 0xC, c.A1);
            c.At = 0x80180000;
            c.At += c.A0;
            c.A0 = mem.ReadU8(c.At + 0x18F8);
            c.V0 = 0x10;
            mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
            mem.WriteU16(c.A2 + 0x2C, (ushort)(c.V1));
            mem.WriteU16(c.A2 + 0x0056, (ushort)(c.A0));
            goto L0;
        }
        c.V0 = mem.ReadU16(c.A2 + 0x52);
        c.A0 = mem.ReadU32(c.A2 + 0xC);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A2 + 0x52, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.A2 + 0x4);
        c.V1 = mem.ReadU16(c.A2 + 0x52);
        c.V0 = c.V0 - c.A0;
        // Counter values 1, 2, 3, 4 bump +0x56 only on 2 and 4, so once every second call.
        c.V1 = c.V1 & 0x1;
        if (c.V1 != 0x0) {
            mem.WriteU32(c.A2 + 0x4, c.V0);
        } else {
            mem.WriteU32(c.A2 + 0x4, c.V0);
            c.V0 = mem.ReadU16(c.A2 + 0x56);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A2 + 0x56, (ushort)(c.V0));
        }
        c.V0 = mem.ReadU16(c.A2 + 0x30);
        c.V1 = (uint)(short)mem.ReadU16(c.A2 + 0x52);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At += c.V0;
        // The limit is the +0x30-indexed halfword at 0x801818FC; with a limit of 10, the record is
        // destroyed on the call where the counter becomes 11.
        c.V0 = mem.ReadU16(c.At + 0x18FC);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0x0) {
            c.A0 = c.A2;
            c.RA = 0x801C74DC;
            TE1_DestroyEntity(c,m);
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
    /// <summary>
    /// Follows the same two-phase pattern with fixed setup values: +0x54 = 5 and +0x56 starts at 1.
    /// +0x30 picks the +0x1A/+0x1C halfword from 0x801818B8 and the +0xC word from 0x801818C8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C74EC_te1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = mem.ReadU16(c.A1 + 0x2C);
        if (c.V0 != 0x0) {
            c.V0 = 0x0C000000;
        } else {
            c.V0 = 0x0C000000;
            c.V0 = c.V0 | 0x2000;
            mem.WriteU32(c.A1 + 0x0034, c.V0);
            c.V0 = 0x8195;
            mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
            c.V0 = 0x5;
            mem.WriteU16(c.A1 + 0x0054, (ushort)(c.V0));
            c.V0 = 0x1;
            mem.WriteU16(c.A1 + 0x0056, (ushort)(c.V0));
            c.V0 = 0x10;
            mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.A1 + 0x30);
            c.V1 = 0x3;
            mem.WriteU8(c.A1 + 0x19, (byte)(c.V1));
            c.V1 = mem.ReadU16(c.A1 + 0x30);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 0x18B8);
            c.V1 = c.V1 << 2;
            mem.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x1C, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A1 + 0x2C);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = mem.ReadU32(c.At + 0x18C8);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
            mem.WriteU32(c.A1 + 0xC, c.V1);
            goto L0;
        }
        c.V0 = mem.ReadU16(c.A1 + 0x52);
        c.A0 = mem.ReadU32(c.A1 + 0xC);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A1 + 0x52, (ushort)(c.V0));
        c.V0 = mem.ReadU32(c.A1 + 0x4);
        c.V1 = mem.ReadU16(c.A1 + 0x52);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 0x1;
        if (c.V1 != 0x0) {
            mem.WriteU32(c.A1 + 0x4, c.V0);
        } else {
            mem.WriteU32(c.A1 + 0x4, c.V0);
            c.V0 = mem.ReadU16(c.A1 + 0x56);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 0x56, (ushort)(c.V0));
        }
        c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0x52);
        // The limit is fixed, so the record is destroyed on the call where the counter reaches
        // 0x25 (37).
        c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
        if (c.V0 == 0x0) {
            c.A0 = c.A1;
            c.RA = 0x801C75D0;
            TE1_DestroyEntity(c,m);
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
