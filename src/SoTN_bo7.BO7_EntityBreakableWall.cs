/*
 * Runs one call's worth of a step-driven state machine for an entity record. The unsigned halfword
 * at offset 44 picks a target from a jump table in emulated memory, and each target does one
 * step's work and often writes a new step value back. The branches above L_8 address the entity
 * through S2, which holds the A0 argument, while the branches after L_8 work through S1. The steps
 * share globals read from fixed addresses: a pointer to a grid of halfwords, a one-byte flag that
 * later setup runs test, control words whose bits gate step changes, and function pointers called
 * through Dispatcher.Call. Helpers such as BO7_AllocEntity, BO7_CreateEntityFromEntity and
 * DestroyEntity_bo7 fill and clear neighbouring entity slots, and every loop calls Interrupts.Poll
 * on each pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo7 {
        /// <summary>
        /// Register-level routine: arguments and results travel through CpuContext fields and
        /// emulated memory, not C# parameters, and each helper call is preceded by a write of a
        /// return address into RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityBreakableWall(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves 48 bytes of emulated stack and stores S0 to S5 and RA at offsets 16 to 40,
            // so the upper branches can reuse those registers and L_8 can put them back.
            c.SP -= 48u;
            mem.WriteU32((uint)(c.SP + 24u), c.S2);
            // S2 was stored at SP+24 just before this copy replaces it; from here on S2 is the
            // entity address.
            c.S2 = c.A0;
            mem.WriteU32((uint)(c.SP + 40u), c.RA);
            mem.WriteU32((uint)(c.SP + 36u), c.S5);
            mem.WriteU32((uint)(c.SP + 32u), c.S4);
            mem.WriteU32((uint)(c.SP + 28u), c.S3);
            mem.WriteU32((uint)(c.SP + 20u), c.S1);
            mem.WriteU32((uint)(c.SP + 16u), c.S0);
            // Values 0 to 8 index a four-byte jump table; 9 and above skip to L_8 and return with
            // nothing changed.
            c.V1 = mem.ReadU16((uint)(c.S2 + 44u));
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table entry address = fixed base + 11764 + step*4, so step 3 reads the word 12
                // bytes past the table start.
                c.At = 2149122048u;
                c.At += c.V0;
                c.V0 = mem.ReadU32((uint)(c.At + 11764u));
                // Each listed target value maps to one label below; which step reaches which label
                // depends on the table contents in memory.
                switch ((uint)(c.V0)) {
                    case 2149138928u: goto L_0;
                    case 2149139580u: goto L_1;
                    case 2149140048u: goto L_2;
                    case 2149140080u: goto L_3;
                    case 2149140216u: goto L_4;
                    case 2149140276u: goto L_6;
                    case 2149140308u: goto L_8;
                    case 2149140412u: goto L_9;
                    case 2149140916u: goto L_12;
                    case 2149140948u: goto L_13;
                    case 2149141236u: goto L_14;
                    case 2149141304u: goto L_15;
                    case 2149141336u: goto L_16;
                    case 2149141564u: goto L_17;
                    // Any other target is run through Dispatcher.Call, and this method returns
                    // right after it.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // Setup branch: calls BO7_InitializeEntity with a fixed address in A0, sets fields
                // 60, 62, 70, 71 and 86, and ORs 0x400000 into the flag word at offset 52 while
                // keeping its other bits.
                L_0:
                c.A0 = 2149056512u;
                c.A0 += 1108u;
                c.RA = 2149138944u;
                BO7_InitializeEntity(c, m);
                c.V0 = 32u; // 0x20
                mem.WriteU16((uint)(c.S2 + 62u), (ushort)(c.V0));
                c.V0 = 24u; // 0x18
                mem.WriteU8((uint)(c.S2 + 70u), (byte)(c.V0));
                c.V0 = 32u; // 0x20
                mem.WriteU8((uint)(c.S2 + 71u), (byte)(c.V0));
                c.V0 = 2u; // 0x2
                mem.WriteU16((uint)(c.S2 + 60u), (ushort)(c.V0));
                c.V0 = mem.ReadU32((uint)(c.S2 + 52u));
                c.V1 = 4194304u; // 0x400000
                mem.WriteU16((uint)(c.S2 + 86u), (ushort)(0u));
                c.V0 = (uint)(c.V0 | c.V1);
                mem.WriteU32((uint)(c.S2 + 52u), c.V0);
                // When this global byte is nonzero, S0 starts 24 bytes further into the table at
                // base+1568, at its thirteenth halfword instead of the first.
                c.V0 = mem.ReadU8((uint)(2147745792u - 16835u));
                c.S0 = 2149056512u;
                c.S0 += 1568u;
                if (c.V0 == 0) {
                    c.A2 = 352u; // 0x160
                } else {
                    c.A2 = 352u; // 0x160
                    c.S0 += 24u;
                }
                // Nested loop: three passes of S4 with columns A2 = 352, 353 and 354, each with
                // four rows of A1, copying 12 consecutive table halfwords into the grid whose base
                // pointer is reloaded from a global on every write.
                c.S4 = 0u;
                L_21:
                Interrupts.Poll(c, mem);
                c.A1 = 0u;
                c.A3 = c.A2 << 1;
                L_20:
                Interrupts.Poll(c, mem);
                // Destination = grid base + column*2 + row*32. Column 352 writes at byte offsets
                // 704, 736, 768 and 800, and column 353 at 706 to 802.
                c.V1 = c.A1 << 5;
                c.A1 += 1u;
                c.V0 = mem.ReadU32((uint)(2147942400u + 12420u));
                c.A0 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                c.V0 = c.A3 + c.V0;
                c.V1 = c.V1 + c.V0;
                // The store sits on both paths, so the fourth row is written before the loop
                // exits, giving exactly four writes per column.
                c.V0 = (uint)((int)(c.A1) < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU16((uint)(c.V1), (ushort)(c.A0));
                    goto L_20;
                }
                mem.WriteU16((uint)(c.V1), (ushort)(c.A0));
                c.S4 += 1u;
                c.V0 = (uint)((int)(c.S4) < 3 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A2 += 1u;
                    goto L_21;
                }
                c.A2 += 1u;
                // The flag is read again after the copy; when it is set, the entity is destroyed
                // at L_5 and no record is taken.
                c.V0 = mem.ReadU8((uint)(2147745792u - 16835u));
                if (c.V0 != 0) {
                    c.A0 = 4u;
                    goto L_5;
                }
                c.A0 = 4u;
                // Calls a function pointer from a global with A0 = 4 and A1 = 2. The result is
                // sign-extended from 16 bits, so 0xFFFF counts as -1 and also sends the entity to
                // L_5.
                c.V0 = mem.ReadU32((uint)(2147745792u - 14408u));
                c.A1 = 2u;
                c.RA = 2149139136u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295u; // 0xffffffff
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_5;
                }
                // Record address = index*52 + fixed base, built by shifts: 2i+i = 3i, shifted to
                // 12i, plus i = 13i, shifted to 52i. Index 2 gives base+104.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.T4 = c.V0 + c.V1;
                c.S0 = 2149056512u;
                c.S0 += 1616u;
                // S1 walks the 15 slots that follow this entity at a stride of 188 bytes; S3
                // starts 30 bytes into the first of them.
                c.S1 = c.S2 + 188u;
                c.S4 = 0u;
                c.S3 = c.S2 + 218u;
                c.V1 = 8388608u; // 0x800000
                c.T3 = 15u; // 0xf
                c.A2 = (uint)(short)mem.ReadU16((uint)(c.S2 + 2u));
                c.A1 = 132u; // 0x84
                // The index goes to offset 100 and the record address to offset 124, and bit
                // 0x800000 is then ORed into the flags.
                mem.WriteU32((uint)(c.S2 + 100u), c.A0);
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 6u));
                c.V0 = mem.ReadU32((uint)(c.S2 + 52u));
                c.T2 = 106u; // 0x6a
                mem.WriteU32((uint)(c.S2 + 124u), c.T4);
                // Coordinates come from the signed halfwords at offsets 2 and 6. With 100 and 50
                // there, the first record gets 77 at offsets 8/32, 109 at 20/44, 19 at 10/22 and
                // 83 at 34/46. The second record gets 109 and 125 with the same 19 and 83, so the
                // two records share the 109 value.
                c.T1 = c.A2 - 23u;
                c.A3 = c.A2 + 9u;
                c.T0 = c.A0 - 31u;
                c.A0 = c.A0 + 33u;
                c.V0 = (uint)(c.V0 | c.V1);
                mem.WriteU32((uint)(c.S2 + 52u), c.V0);
                c.V0 = 7u; // 0x7
                // Fills the first 52-byte record. Halfwords 14, 26, 38 and 50 take constants, and
                // bytes 12 and 36 match, as do 13 and 37, 24 and 48, and 25 and 49.
                mem.WriteU16((uint)(c.T4 + 14u), (ushort)(c.V0));
                c.V0 = 148u; // 0x94
                mem.WriteU8((uint)(c.T4 + 36u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 12u), (byte)(c.V0));
                c.V0 = 180u; // 0xb4
                c.V1 = 196u; // 0xc4
                mem.WriteU16((uint)(c.T4 + 32u), (ushort)(c.T1));
                mem.WriteU16((uint)(c.T4 + 8u), (ushort)(c.T1));
                c.T1 = 2u; // 0x2
                c.A2 = c.A2 + 25u;
                mem.WriteU16((uint)(c.T4 + 26u), (ushort)(c.T3));
                mem.WriteU8((uint)(c.T4 + 48u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 24u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 25u), (byte)(c.A1));
                mem.WriteU8((uint)(c.T4 + 13u), (byte)(c.A1));
                mem.WriteU8((uint)(c.T4 + 49u), (byte)(c.V1));
                mem.WriteU8((uint)(c.T4 + 37u), (byte)(c.V1));
                mem.WriteU16((uint)(c.T4 + 44u), (ushort)(c.A3));
                mem.WriteU16((uint)(c.T4 + 20u), (ushort)(c.A3));
                mem.WriteU16((uint)(c.T4 + 22u), (ushort)(c.T0));
                mem.WriteU16((uint)(c.T4 + 10u), (ushort)(c.T0));
                mem.WriteU16((uint)(c.T4 + 46u), (ushort)(c.A0));
                mem.WriteU16((uint)(c.T4 + 34u), (ushort)(c.A0));
                mem.WriteU16((uint)(c.T4 + 38u), (ushort)(c.T2));
                mem.WriteU16((uint)(c.T4 + 50u), (ushort)(c.T1));
                // The second record is the one whose address sits in the first word of the first
                // record; it takes the same layout with its own constants.
                c.T4 = mem.ReadU32((uint)(c.T4));
                c.V0 = 8u; // 0x8
                mem.WriteU16((uint)(c.T4 + 14u), (ushort)(c.V0));
                c.V0 = 188u; // 0xbc
                mem.WriteU8((uint)(c.T4 + 36u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 12u), (byte)(c.V0));
                c.V0 = 204u; // 0xcc
                mem.WriteU16((uint)(c.T4 + 26u), (ushort)(c.T3));
                mem.WriteU8((uint)(c.T4 + 48u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 24u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 25u), (byte)(c.A1));
                mem.WriteU8((uint)(c.T4 + 13u), (byte)(c.A1));
                mem.WriteU8((uint)(c.T4 + 49u), (byte)(c.V1));
                mem.WriteU8((uint)(c.T4 + 37u), (byte)(c.V1));
                mem.WriteU16((uint)(c.T4 + 32u), (ushort)(c.A3));
                mem.WriteU16((uint)(c.T4 + 8u), (ushort)(c.A3));
                mem.WriteU16((uint)(c.T4 + 44u), (ushort)(c.A2));
                mem.WriteU16((uint)(c.T4 + 20u), (ushort)(c.A2));
                mem.WriteU16((uint)(c.T4 + 22u), (ushort)(c.T0));
                mem.WriteU16((uint)(c.T4 + 10u), (ushort)(c.T0));
                mem.WriteU16((uint)(c.T4 + 46u), (ushort)(c.A0));
                mem.WriteU16((uint)(c.T4 + 34u), (ushort)(c.A0));
                mem.WriteU16((uint)(c.T4 + 38u), (ushort)(c.T2));
                mem.WriteU16((uint)(c.T4 + 50u), (ushort)(c.T1));
                // Runs 15 times. For each slot it destroys the slot, re-creates it from this
                // entity with A0 = 25, and reads four halfwords from the table at base+1616, 120
                // bytes in all.
                L_23:
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2149139472u;
                DestroyEntity_bo7(c, mem);
                c.A0 = 25u;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.RA = 2149139488u;
                BO7_CreateEntityFromEntity(c, mem);
                c.V0 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                c.S4 += 1u;
                c.S1 += 188u;
                // S1 has already moved on, but S3 still addresses the slot just created: S3+18 is
                // its offset 48, S3-28 its offset 2, S3-24 its offset 6, and S3 itself its offset
                // 30.
                mem.WriteU16((uint)(c.S3 + 18u), (ushort)(c.V0));
                // The next two table halfwords are added to the child's offsets 2 and 6 rather
                // than stored, so they act as offsets from the values copied from this entity.
                c.V0 = mem.ReadU16((uint)(c.S3 - 28));
                c.V1 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((uint)(c.S3 - 28), (ushort)(c.V0));
                c.V0 = mem.ReadU16((uint)(c.S3 - 24));
                c.V1 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((uint)(c.S3 - 24), (ushort)(c.V0));
                c.V0 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                mem.WriteU16((uint)(c.S3), (ushort)(c.V0));
                c.V0 = (uint)((int)(c.S4) < 15 ? 1 : 0);
                if (c.V0 != 0) {
                    c.S3 += 188u;
                    goto L_23;
                }
                c.S3 += 188u;
                // This branch ends without writing the step field itself.
                goto L_8;
                // Hit branch: it acts only when bit 0x100 of the flag word is set, and it clears
                // that bit, so each set bit is handled once.
                L_1:
                c.V0 = mem.ReadU32((uint)(c.S2 + 52u));
                c.V0 = (uint)(c.V0 & 256u);
                if (c.V0 == 0) {
                    goto L_8;
                }
                // Calls a global function pointer with A0 = 1604 before the fields are updated.
                c.V0 = mem.ReadU32((uint)(2147745792u - 14372u));
                c.S0 = 2149056512u;
                c.S0 += 1568u;
                c.A0 = 1604u; // 0x644
                c.RA = 2149139624u;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = 0u;
                c.V1 = 32u; // 0x20
                // Offset 132 counts the handled bits. Offset 70 drops by 8, because adding 248
                // wraps within a byte, and offset 16 also drops by 8.
                c.V0 = mem.ReadU16((uint)(c.S2 + 132u));
                c.A0 = 4294967039u; // 0xfffffeff
                mem.WriteU16((uint)(c.S2 + 62u), (ushort)(c.V1));
                c.V1 = mem.ReadU8((uint)(c.S2 + 70u));
                c.V0 = c.V0 + 1u;
                mem.WriteU16((uint)(c.S2 + 132u), (ushort)(c.V0));
                c.V0 = mem.ReadU32((uint)(c.S2 + 52u));
                c.V1 = c.V1 + 248u;
                mem.WriteU8((uint)(c.S2 + 70u), (byte)(c.V1));
                c.V0 = (uint)(c.V0 & c.A0);
                mem.WriteU32((uint)(c.S2 + 52u), c.V0);
                c.V0 = mem.ReadU16((uint)(c.S2 + 16u));
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 132u));
                c.V0 = c.V0 - 8u;
                c.V1 = c.A0 << 2;
                mem.WriteU16((uint)(c.S2 + 16u), (ushort)(c.V0));
                // Source = base+1568 + (24 - 4*count)*2 and column = 355 - count. Count 1 copies
                // halfwords 20 to 23 into column 354, and count 3 copies halfwords 12 to 15 into
                // column 352.
                c.V0 = 24u; // 0x18
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 1;
                c.S0 = c.V0 + c.S0;
                c.V0 = 355u; // 0x163
                c.A2 = c.V0 - c.A0;
                c.A2 = c.A2 << 1;
                L_30:
                Interrupts.Poll(c, mem);
                c.V1 = c.A1 << 5;
                c.A1 = c.A1 + 1u;
                c.V0 = mem.ReadU32((uint)(2147942400u + 12420u));
                c.A0 = mem.ReadU16((uint)(c.S0));
                c.S0 += 2u;
                c.V0 = c.A2 + c.V0;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)((int)(c.A1) < 4 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU16((uint)(c.V1), (ushort)(c.A0));
                    goto L_30;
                }
                mem.WriteU16((uint)(c.V1), (ushort)(c.A0));
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 132u));
                c.S4 = 0u;
                // Slot-group offset = (count-1)*940, built as ((((16v - v)*4 - v)*4 - v)*4) with v
                // = count-1. Since 940 = 5*188, each handled bit reaches the next five slots.
                c.V1 = c.V1 - 1u;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S1 = c.S2 + c.V0;
                // S1+232 is offset 44 of the first slot in the group (188 + 44). The loop adds one
                // to that field in five consecutive slots, so count 2 touches slots 6 to 10.
                c.A0 = c.S1 + 232u;
                L_31:
                Interrupts.Poll(c, mem);
                c.V0 = mem.ReadU16((uint)(c.A0));
                c.S4 += 1u;
                c.V0 += 1u;
                mem.WriteU16((uint)(c.A0), (ushort)(c.V0));
                c.V0 = (uint)((int)(c.S4) < 5 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 += 188u;
                    goto L_31;
                }
                c.A0 += 188u;
                // S5 is a fixed address. A0 = S5 and A1 = S5+6016 are the range handed to
                // BO7_AllocEntity, whose V0 result is tested for zero.
                c.S5 = 2148007936u;
                c.S5 -= 10152u;
                c.A0 = c.S5 + 0u;
                c.A1 = c.S5 + 6016u;
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 2u));
                c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 132u));
                c.S3 = (uint)(short)mem.ReadU16((uint)(c.S2 + 6u));
                // Spawn position = offset-2 value + 32 - 12*count, so count 1 gives +20 and count
                // 3 gives -4. S3 keeps the signed offset-6 value.
                c.S0 = c.V0 + 32u;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S0 - c.V0;
                c.RA = 2149139896u;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                // A zero result skips only this first spawn; the loop below still runs.
                if (c.S1 == 0) {
                    c.S4 = 0u;
                } else {
                    c.S4 = 0u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149139924u;
                    BO7_CreateEntityFromEntity(c, m);
                    c.V0 = c.S3 + 16u;
                    mem.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V0));
                    c.V0 = 49171u;
                    mem.WriteU16((uint)(c.S1 + 2u), (ushort)(c.S0));
                    mem.WriteU16((uint)(c.S1 + 48u), (ushort)(c.V0));
                }
                // Three more allocation attempts follow. S4 counts attempts, not successes, so a
                // full slot range just yields fewer spawns.
                c.A0 = c.S5 + 0u;
                L_32:
                Interrupts.Poll(c, m);
                c.A1 = c.S5 + 6016u;
                c.RA = 2149139956u;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.S4 += 1u;
                } else {
                    c.S4 += 1u;
                    c.A0 = 6u;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 2149139984u;
                    BO7_CreateEntityFromEntity(c, m);
                    mem.WriteU16((uint)(c.S1 + 2u), (ushort)(c.S0));
                    c.RA = 2149139992u;
                    Random_bo7(c, m);
                    // Offset 6 = S3 - ((r & 3)*8 - 32) = S3 + 32 - 8*(r & 3). With r & 3 = 2 this
                    // is S3+16; the full range is S3+8 to S3+32.
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 - 32u;
                    c.V0 = c.S3 - c.V0;
                    mem.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V0));
                    c.V0 = 49168u;
                    mem.WriteU16((uint)(c.S1 + 48u), (ushort)(c.V0));
                }
                c.V0 = (uint)((int)(c.S4) < 3 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = c.S5 + 0u;
                    goto L_32;
                }
                c.A0 = c.S5 + 0u;
                // The new step is the current step plus the count, stored at L_7.
                c.V0 = mem.ReadU16((uint)(c.S2 + 44u));
                c.V1 = mem.ReadU16((uint)(c.S2 + 132u));
                c.V0 = c.V0 + c.V1;
                goto L_7;
                // Follows the first record's link word to the second record, sets its offset 50 to
                // 8, loads a countdown of 20 into offset 148 and sets the step to 8.
                L_2:
                c.T4 = mem.ReadU32((uint)(c.S2 + 124u));
                c.V1 = 8u; // 0x8
                c.T4 = mem.ReadU32((uint)(c.T4));
                c.V0 = 20u; // 0x14
                mem.WriteU16((uint)(c.T4 + 50u), (ushort)(c.V1));
                mem.WriteU16((uint)(c.S2 + 148u), (ushort)(c.V0));
                mem.WriteU16((uint)(c.S2 + 44u), (ushort)(c.V1));
                goto L_8;
                L_3:
                c.A0 = 2148007936u;
                c.A0 -= 22184u;
                c.T4 = mem.ReadU32((uint)(c.S2 + 124u));
                c.A1 = c.A0 + 6016u;
                // Byte 48 and halfword 44 of the first record each lose 16. Each result is written
                // to both members of its pair (24/48 and 20/44), so the pair matches afterwards.
                c.V0 = mem.ReadU8((uint)(c.T4 + 48u));
                c.V1 = mem.ReadU16((uint)(c.T4 + 44u));
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 - 16u;
                mem.WriteU8((uint)(c.T4 + 48u), (byte)(c.V0));
                mem.WriteU8((uint)(c.T4 + 24u), (byte)(c.V0));
                mem.WriteU16((uint)(c.T4 + 44u), (ushort)(c.V1));
                mem.WriteU16((uint)(c.T4 + 20u), (ushort)(c.V1));
                // Allocates from a second fixed range and, on success, builds the new entity with
                // BO7_CreateEntityFromCurrentEntity and A0 = 12.
                c.RA = 2149140132u;
                BO7_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 12u; // 0xc
                } else {
                    c.A0 = 12u; // 0xc
                    c.A1 = c.S1;
                    c.RA = 2149140152u;
                    BO7_CreateEntityFromCurrentEntity(c, m);
                    // Places the new entity from the global halfwords at 12430 and 12434: offset 2
                    // = 32 - first and offset 6 = 392 - second, with offset 48 = 3.
                    c.V1 = mem.ReadU16((uint)(2147942400u + 12430u));
                    c.V0 = 32u; // 0x20
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16((uint)(c.S1 + 2u), (ushort)(c.V0));
                    c.V1 = mem.ReadU16((uint)(2147942400u + 12434u));
                    c.V0 = 3u; // 0x3
                    mem.WriteU16((uint)(c.S1 + 48u), (ushort)(c.V0));
                    c.V0 = 392u;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V0));
                }
                // Whether or not the spawn worked, the countdown becomes 20 and the step becomes
                // 8.
                c.V0 = 20u; // 0x14
                mem.WriteU16((uint)(c.S2 + 148u), (ushort)(c.V0));
                c.V0 = 8u; // 0x8
                goto L_7;
                // Final branch: sets the first record's offset 50 to 8, clears offset 60 and sets
                // the global flag byte to 1, then calls a global function pointer with A0 = 81.
                L_4:
                c.T4 = mem.ReadU32((uint)(c.S2 + 124u));
                c.V0 = 8u; // 0x8
                mem.WriteU16((uint)(c.T4 + 50u), (ushort)(c.V0));
                mem.WriteU16((uint)(c.S2 + 60u), (ushort)(0u));
                c.V1 = mem.ReadU32((uint)(2147745792u - 14228u));
                c.V0 = 1u; // 0x1
                c.At = 2147745792u;
                // The setup branch tests this byte, so once it is 1 a later setup run copies the
                // offset-24 table halfwords and then destroys its entity at L_5.
                mem.WriteU8((uint)(c.At - 16835u), (byte)(c.V0));
                c.A0 = 81u; // 0x51
                c.RA = 2149140260u;
                Dispatcher.Call(c, m, c.V1);
                // Removes this entity; both the setup branch and the final branch reach this.
                L_5:
                c.A0 = c.S2;
                c.RA = 2149140268u;
                DestroyEntity_bo7(c, mem);
                goto L_8;
                // Countdown branch: decrements offset 148 and tests only its low 16 bits. When it
                // reaches zero the step becomes 1; a stored 0 wraps to 65535 and needs that many
                // more calls.
                L_6:
                c.V0 = mem.ReadU16((uint)(c.S2 + 148u));
                c.V0 = c.V0 - 1u;
                mem.WriteU16((uint)(c.S2 + 148u), (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.V0 = 1u; // 0x1
                    goto L_7;
                }
                c.V0 = 1u; // 0x1
                goto L_8;
                // Shared exit that stores V0 as the new step before restoring registers.
                L_7:
                mem.WriteU16((uint)(c.S2 + 44u), (ushort)(c.V0));
            }
            // Restores RA and S0 to S5 and releases the 48-byte frame.
            L_8:
            c.RA = mem.ReadU32((uint)(c.SP + 40u));
            c.S5 = mem.ReadU32((uint)(c.SP + 36u));
            c.S4 = mem.ReadU32((uint)(c.SP + 32u));
            c.S3 = mem.ReadU32((uint)(c.SP + 28u));
            c.S2 = mem.ReadU32((uint)(c.SP + 24u));
            c.S1 = mem.ReadU32((uint)(c.SP + 20u));
            c.S0 = mem.ReadU32((uint)(c.SP + 16u));
            c.SP += 48u;
            return;
            // The branches from here on read and write the entity through S1. They leave through
            // L_19, which reloads RA, S1 and S0 from SP+72, +68 and +64 and adds 80 to SP.
            L_9:
            c.A0 = 2149056512u;
            c.A0 += 1108u;
            c.RA = 2149140428u;
            BO7_InitializeEntity(c, m);
            // Offset 48 picks one of two layouts. Nonzero selects grid index 223, offset 86 = 6
            // and offset 2 = 506 minus the global halfword at 12430; zero selects index 192,
            // offset 86 = 5 and offset 2 = 6 minus that halfword.
            c.V1 = mem.ReadU16((uint)(c.S1 + 48u));
            c.V0 = 106u; // 0x6a
            if (c.V1 == 0) {
                mem.WriteU16((uint)(c.S1 + 36u), (ushort)(c.V0));
            } else {
                mem.WriteU16((uint)(c.S1 + 36u), (ushort)(c.V0));
                c.A1 = 223u; // 0xdf
                c.V0 = 6u; // 0x6
                mem.WriteU16((uint)(c.S1 + 86u), (ushort)(c.V0));
                c.V1 = mem.ReadU16((uint)(2147942400u + 12430u));
                c.V0 = 506u; // 0x1fa
                goto L_10;
            }
            c.A1 = 192u; // 0xc0
            c.V0 = 5u; // 0x5
            mem.WriteU16((uint)(c.S1 + 86u), (ushort)(c.V0));
            c.V1 = mem.ReadU16((uint)(2147942400u + 12430u));
            c.V0 = 6u; // 0x6
            L_10:
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((uint)(c.S1 + 2u), (ushort)(c.V0));
            c.A2 = 814u; // 0x32e
            c.A0 = 3u; // 0x3
            // Writes 814 into four grid halfwords 32 entries (64 bytes) apart. A0 steps 2, 1, 0,
            // -1 and the store sits on both paths, so index 192 fills byte offsets 384, 448, 512
            // and 576.
            L_40:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 32u;
            c.V1 = mem.ReadU32((uint)(2147942400u + 12420u));
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            if ((int)(c.A0) >= 0) {
                mem.WriteU16((uint)(c.V0), (ushort)(c.A2));
                goto L_40;
            }
            mem.WriteU16((uint)(c.V0), (ushort)(c.A2));
            c.A0 = 4u;
            // Uses the same record allocator as the setup branch, but with A1 = 16. A -1 result
            // resets the step to 0 and returns without a record.
            c.V0 = mem.ReadU32((uint)(2147745792u - 14408u));
            c.A1 = 16u; // 0x10
            c.RA = 2149140568u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = 4294967295u; // 0xffffffff
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                mem.WriteU16((uint)(c.S1 + 44u), (ushort)(0u));
                goto L_19;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            // Record = base + 52*index; the address goes to offset 124 and the index to offset
            // 100, and bit 0x800000 joins the flags.
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32((uint)(c.S1 + 52u));
            c.V1 = 8388608u; // 0x800000
            mem.WriteU32((uint)(c.S1 + 100u), c.A0);
            mem.WriteU32((uint)(c.S1 + 124u), c.S0);
            c.V0 = (uint)(c.V0 | c.V1);
            mem.WriteU32((uint)(c.S1 + 52u), c.V0);
            c.V0 = 15u; // 0xf
            mem.WriteU16((uint)(c.S0 + 26u), (ushort)(c.V0));
            c.V0 = 27u; // 0x1b
            mem.WriteU16((uint)(c.S0 + 14u), (ushort)(c.V0));
            c.V0 = mem.ReadU16((uint)(c.S1 + 48u));
            // Offset 48 picks the byte values: nonzero gives 227 at 12/36 and 211 at 24/48, while
            // zero gives 212 and 228.
            if (c.V0 == 0) {
                c.V0 = 227u; // 0xe3
            } else {
                c.V0 = 227u; // 0xe3
                mem.WriteU8((uint)(c.S0 + 36u), (byte)(c.V0));
                mem.WriteU8((uint)(c.S0 + 12u), (byte)(c.V0));
                c.V0 = 211u; // 0xd3
                goto L_11;
            }
            c.V0 = 212u; // 0xd4
            mem.WriteU8((uint)(c.S0 + 36u), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 12u), (byte)(c.V0));
            c.V0 = 228u; // 0xe4
            L_11:
            mem.WriteU8((uint)(c.S0 + 48u), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 24u), (byte)(c.V0));
            c.V0 = 156u; // 0x9c
            mem.WriteU8((uint)(c.S0 + 25u), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 13u), (byte)(c.V0));
            c.V0 = 220u; // 0xdc
            mem.WriteU8((uint)(c.S0 + 49u), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 37u), (byte)(c.V0));
            c.V0 = mem.ReadU16((uint)(c.S1 + 48u));
            c.A0 = mem.ReadU16((uint)(2147942400u + 12430u));
            c.V1 = 28u; // 0x1c
            mem.WriteU16((uint)(c.S0 + 22u), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 10u), (ushort)(c.V1));
            c.V1 = 92u; // 0x5c
            mem.WriteU16((uint)(c.S0 + 46u), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 34u), (ushort)(c.V1));
            c.V1 = 107u; // 0x6b
            mem.WriteU16((uint)(c.S0 + 38u), (ushort)(c.V1));
            c.V1 = 2u; // 0x2
            mem.WriteU16((uint)(c.S0 + 50u), (ushort)(c.V1));
            // Branch-free select: (0 < v) yields 1 or 0, negation turns that into all ones or
            // zero, and the mask keeps 496 or 0. With offset 48 nonzero and the global halfword at
            // 100, offsets 8/32 get 396 and 20/44 get 412.
            c.V0 = (uint)(0u < c.V0 ? 1 : 0);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 & 496u;
            c.V0 = c.V0 - c.A0;
            c.A2 = c.V0;
            c.V0 = c.V0 + 16u;
            mem.WriteU16((uint)(c.S0 + 32u), (ushort)(c.A2));
            mem.WriteU16((uint)(c.S0 + 8u), (ushort)(c.A2));
            mem.WriteU16((uint)(c.S0 + 44u), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 20u), (ushort)(c.V0));
            // Walks the chain of records linked through their first words, stopping at a zero
            // link, and writes the same bytes and halfwords into each record.
            c.S0 = mem.ReadU32((uint)(c.S0));
            if (c.S0 == 0) {
                c.V0 = 1u; // 0x1
            } else {
                c.V0 = 1u; // 0x1
                c.V1 = 32u; // 0x20
                c.A2 = 64u; // 0x40
                c.A1 = 108u; // 0x6c
                c.A0 = 8u; // 0x8
                L_41:
                Interrupts.Poll(c, m);
                mem.WriteU8((uint)(c.S0 + 7u), (byte)(c.V0));
                mem.WriteU8((uint)(c.S0 + 13u), (byte)(c.V0));
                mem.WriteU8((uint)(c.S0 + 12u), (byte)(c.V0));
                mem.WriteU8((uint)(c.S0 + 4u), (byte)(c.V1));
                mem.WriteU8((uint)(c.S0 + 5u), (byte)(c.A2));
                mem.WriteU8((uint)(c.S0 + 6u), (byte)(c.V1));
                mem.WriteU16((uint)(c.S0 + 38u), (ushort)(c.A1));
                mem.WriteU16((uint)(c.S0 + 50u), (ushort)(c.A0));
                c.S0 = mem.ReadU32((uint)(c.S0));
                if (c.S0 != 0) {
                    goto L_41;
                }
            }
            // Advances the step only when bit 0 of this global word is set; otherwise the call
            // changes nothing more.
            L_12:
            c.V0 = mem.ReadU32((uint)(2149056512u + 2120u));
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 != 0) {
                goto L_18;
            }
            goto L_19;
            // The 32-bit value at offset 4 gains the value at offset 12, and the offset-12 value
            // then gains 0x8000.
            L_13:
            c.V0 = mem.ReadU32((uint)(c.S1 + 4u));
            c.V1 = mem.ReadU32((uint)(c.S1 + 12u));
            c.A2 = mem.ReadU16((uint)(c.S1 + 2u));
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32((uint)(c.S1 + 12u));
            c.A0 = 32768u; // 0x8000
            mem.WriteU32((uint)(c.S1 + 4u), c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6u));
            c.V1 = c.V1 + c.A0;
            c.A1 = c.V0 + 34u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            // Nothing else happens until the signed halfword at offset 6 reaches 97.
            c.V0 = (uint)((int)(c.V0) < 97 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU32((uint)(c.S1 + 12u), c.V1);
                goto L_19;
            }
            mem.WriteU32((uint)(c.S1 + 12u), c.V1);
            c.A0 = c.A2 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            // Calls a global function pointer with the signed offset-2 value, the offset-6 value
            // plus 34, a result buffer at SP+16, and A3 = 0. A zero first word in that buffer ends
            // the call here.
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32((uint)(2147745792u - 14404u));
            c.A3 = 0u;
            c.RA = 2149141048u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16u));
            if (c.V0 == 0) {
                goto L_19;
            }
            c.V0 = mem.ReadU32((uint)(c.S1 + 12u));
            c.V1 = mem.ReadU16((uint)(c.S1 + 6u));
            // Offset 6 gains the halfword at SP+40, which is 24 bytes into the buffer.
            c.A0 = mem.ReadU16((uint)(c.SP + 40u));
            c.V0 = 0u - c.V0;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V1));
            // The offset-12 value is negated and divided by 4, rounding toward zero: negatives get
            // +3 before the arithmetic shift, so -10 becomes -2 rather than -3.
            if ((int)(c.V0) >= 0) {
                mem.WriteU32((uint)(c.S1 + 12u), c.V0);
            } else {
                mem.WriteU32((uint)(c.S1 + 12u), c.V0);
                c.V0 = c.V0 + 3u;
            }
            c.V0 = (uint)((int)(c.V0) >> 2);
            mem.WriteU32((uint)(c.S1 + 12u), c.V0);
            // Calls BO7_PlaySfxPositional with A0 = 1621, then tries to spawn one entity from this
            // one with A0 = 6.
            c.A0 = 1621u; // 0x655
            c.RA = 2149141116u;
            BO7_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149141132u;
            BO7_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 6u; // 0x6
            } else {
                c.A0 = 6u; // 0x6
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149141156u;
                BO7_CreateEntityFromEntity(c, m);
                c.RA = 2149141164u;
                Random_bo7(c, m);
                c.V1 = 16u; // 0x10
                // The spawn gets offset 48 = 16, its offset 2 moves by 2*(r & 7) - 8 (from -8 to
                // +6), and its offset 6 gains 32.
                c.V0 = c.V0 & 7u;
                c.A0 = mem.ReadU16((uint)(c.S0 + 2u));
                c.V0 = c.V0 << 1;
                mem.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V1));
                c.V1 = mem.ReadU16((uint)(c.S0 + 6u));
                c.A0 = c.A0 - 8u;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 32u;
                mem.WriteU16((uint)(c.S0 + 2u), (ushort)(c.A0));
                mem.WriteU16((uint)(c.S0 + 6u), (ushort)(c.V1));
            }
            // This step repeats while the new offset-12 value is below -8191. An old value of
            // 0x10000 becomes -0x4000 and repeats, while 0x4000 becomes -0x1000 and advances the
            // step.
            c.V0 = mem.ReadU32((uint)(c.S1 + 12u));
            c.V0 = (uint)((int)(c.V0) < -8191 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_19;
            }
            goto L_18;
            // Writes 929 into four grid halfwords 32 entries apart, starting at index 223 when
            // offset 48 is nonzero and 192 otherwise, then advances the step.
            L_14:
            c.V0 = mem.ReadU16((uint)(c.S1 + 48u));
            if (c.V0 == 0) {
                c.A1 = 192u; // 0xc0
            } else {
                c.A1 = 192u; // 0xc0
                c.A1 = 223u; // 0xdf
            }
            c.A2 = 929u; // 0x3a1
            c.A0 = 3u; // 0x3
            L_42:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 = c.A1 + 32u;
            c.V1 = mem.ReadU32((uint)(2147942400u + 12420u));
            c.A0 = c.A0 - 1u;
            c.V0 = c.V0 + c.V1;
            if ((int)(c.A0) >= 0) {
                mem.WriteU16((uint)(c.V0), (ushort)(c.A2));
                goto L_42;
            }
            mem.WriteU16((uint)(c.V0), (ushort)(c.A2));
            goto L_18;
            // Advances the step only when bit 0x10 of the global word at base+2120 is set.
            L_15:
            c.V0 = mem.ReadU32((uint)(2149056512u + 2120u));
            c.V0 = (uint)(c.V0 & 16u);
            if (c.V0 != 0) {
                goto L_18;
            }
            goto L_19;
            L_16:
            c.V0 = mem.ReadU32((uint)(c.S1 + 4u));
            c.V1 = mem.ReadU32((uint)(2147745792u - 13928u));
            // The 32-bit value at offset 4 drops by 0x4000 on every call through this branch.
            c.V0 = c.V0 - 16384u;
            c.V1 = c.V1 & 1u;
            if (c.V1 == 0) {
                mem.WriteU32((uint)(c.S1 + 4u), c.V0);
            } else {
                mem.WriteU32((uint)(c.S1 + 4u), c.V0);
                // When bit 0 of the global word is set, a fixed routine is called with the first
                // record's link word. A nonzero result gets byte 43 = 1, offset 10 = 92, offset 50
                // = 2 and offset 8 = offset 2 + (r & 15) - 8.
                c.S0 = mem.ReadU32((uint)(c.S1 + 124u));
                c.A0 = mem.ReadU32((uint)(c.S0));
                c.RA = 2149141384u;
                Dispatcher.Call(c, m, 2149194748u);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.V0 = 1u; // 0x1
                } else {
                    c.V0 = 1u; // 0x1
                    mem.WriteU8((uint)(c.S0 + 43u), (byte)(c.V0));
                    c.RA = 2149141404u;
                    Random_bo7(c, m);
                    c.A0 = mem.ReadU16((uint)(c.S1 + 2u));
                    c.V1 = 92u; // 0x5c
                    mem.WriteU16((uint)(c.S0 + 10u), (ushort)(c.V1));
                    c.V1 = 2u; // 0x2
                    c.V0 = c.V0 & 15u;
                    mem.WriteU16((uint)(c.S0 + 50u), (ushort)(c.V1));
                    c.A0 = c.A0 + c.V0;
                    c.A2 = c.A0 - 8u;
                    mem.WriteU16((uint)(c.S0 + 8u), (ushort)(c.A2));
                }
            }
            // Write count = (122 - y) >> 4, with y the signed offset 6. Writes start at index 288
            // (319 when offset 48 is nonzero) and step back 32 entries; y = 58 gives 4 writes, and
            // y of 107 or more gives none.
            c.A1 = 288u; // 0x120
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6u));
            c.V1 = 122u; // 0x7a
            c.V1 = c.V1 - c.V0;
            c.V0 = mem.ReadU16((uint)(c.S1 + 48u));
            if (c.V0 == 0) {
                c.V1 = (uint)((int)(c.V1) >> 4);
            } else {
                c.V1 = (uint)((int)(c.V1) >> 4);
                c.A1 = 319u; // 0x13f
            }
            // A count of zero or less skips the loop entirely.
            if ((int)(c.V1) <= 0) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.A3 = 814u; // 0x32e
                c.A2 = c.V1;
                L_43:
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.V1 = mem.ReadU32((uint)(2147942400u + 12420u));
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16((uint)(c.V0), (ushort)(c.A3));
                c.V0 = (uint)((int)(c.A0) < (int)(c.A2) ? 1 : 0);
                if (c.V0 != 0) {
                    c.A1 = c.A1 - 32u;
                    goto L_43;
                }
                c.A1 = c.A1 - 32u;
            }
            // The timer at offset 128 is set to 32. If y is below 58, the step also advances here
            // once, before the shared code below.
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6u));
            c.V1 = 32u; // 0x20
            c.V0 = (uint)((int)(c.V0) < 58 ? 1 : 0);
            if (c.V0 == 0) {
                mem.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V1));
            } else {
                mem.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V1));
                c.V0 = mem.ReadU16((uint)(c.S1 + 44u));
                c.V0 = c.V0 + 1u;
                mem.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0));
            }
            // Walks the linked records from offset 124. Each record with byte 43 set has offset 10
            // raised by 2; once that signed value reaches 161, its offset 50 becomes 8 and byte 43
            // is cleared, so later passes skip it.
            L_17:
            c.S0 = mem.ReadU32((uint)(c.S1 + 124u));
            if (c.S0 != 0) {
                c.V1 = 8u; // 0x8
                L_44:
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8((uint)(c.S0 + 43u));
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16((uint)(c.S0 + 10u));
                    c.V0 = c.V0 + 2u;
                    mem.WriteU16((uint)(c.S0 + 10u), (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V0 = (uint)((int)(c.V0) < 161 ? 1 : 0);
                    if (c.V0 == 0) {
                        mem.WriteU16((uint)(c.S0 + 50u), (ushort)(c.V1));
                        mem.WriteU8((uint)(c.S0 + 43u), (byte)(0u));
                    }
                }
                c.S0 = mem.ReadU32((uint)(c.S0));
                if (c.S0 != 0) {
                    goto L_44;
                }
            }
            // Decrements the timer at offset 128 and advances the step only when its low 16 bits
            // reach zero. The branch above always sets it to 32 first, so that path leaves here
            // with 31.
            c.V0 = mem.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            mem.WriteU16((uint)(c.S1 + 128u), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_19;
            }
            // Shared advance: adds one to the step at offset 44.
            L_18:
            c.V0 = mem.ReadU16((uint)(c.S1 + 44u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)(c.S1 + 44u), (ushort)(c.V0));
            // Reloads RA, S1 and S0 and releases 80 bytes of stack.
            L_19:
            c.RA = mem.ReadU32((uint)(c.SP + 72u));
            c.S1 = mem.ReadU32((uint)(c.SP + 68u));
            c.S0 = mem.ReadU32((uint)(c.SP + 64u));
            c.SP += 80u;
        }
    }
}
