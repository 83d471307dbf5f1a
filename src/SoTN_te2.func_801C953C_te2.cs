/*
 * Entity update routines and spawner helpers that work on a register context and a memory image
 * using MIPS register conventions. Arguments arrive in A0–A3 and in stack slots above SP, results
 * return in V0, and each method saves RA and the S registers it uses in its own frame, then
 * restores them. The update routines treat the halfword at +44 as a step: step 0 does one-time
 * setup from fixed tables indexed by the halfword at +48, and later calls update the entity until
 * TE2_DestroyEntity is called. The spawners allocate entities and fill fields such as +48, +148
 * and +36, which the update routines read. TE2_CheckColliderOffsets walks a list of offset pairs
 * ended by 0xFF and packs one result bit per pair.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2 {
    /// <summary>
    /// Runs one update of the entity in A0, kept in A2. At step 0 it copies the halfword at +48
    /// into +180, tests bit (value &amp; 7) of byte (value &gt;&gt; 3) in a fixed bit table, and
    /// calls TE2_DestroyEntity when that bit is set. Otherwise it picks one of two routine
    /// addresses for +184 from a halfword table indexed by +48, rewrites +48 and calls +184 in the
    /// same pass. On later steps it calls +184 each time, first marking the bit for +180 and
    /// setting step 5 when byte +72 is nonzero and the step is 1 to 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C953C_te2(CpuContext c, IMemory m) {
        // The cast gives sized reads and writes; it throws InvalidCastException if m is not a
        // PSMemory.
        PSMemory a = (PSMemory)m;
        // RA is saved at SP+16 because the dispatched call below overwrites it.
        c.SP -= 24;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0) {
            // For a nonzero step, V0 records whether the step is below 5; the test after the +180
            // read uses it to decide whether the bit-marking block runs.
            c.V0 = (c.V0 < 5) ? 1U : 0U;
        } else {
            c.V0 = (c.V0 < 5) ? 1U : 0U;
            c.V0 = a.ReadU16(c.A2 + 48);
            c.V1 = c.V0;
            // A0 keeps the 16-bit value; A0 >> 3 is the byte index into the bit table and V1 & 7
            // below is the bit in that byte, so 13 selects byte 1, bit 5.
            c.A0 = c.V1 & 0xFFFF;
            c.V0 = c.A0 >> 3;
            a.WriteU16(c.A2 + 180, (ushort)c.V1);
            c.At = 2147745792;
            c.At += c.V0;
            c.V0 = a.ReadU8(c.At - 16664);
            c.V1 &= 7;
            c.V0 = (uint)((int)c.V0 >> (int)c.V1);
            c.V0 &= 1;
            // A set bit means this value was already marked, so the entity goes to
            // TE2_DestroyEntity and the method returns without calling +184.
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 2149356952;
                TE2_DestroyEntity(c, m);
                goto L1;
            }
            c.At = 2149056512;
            c.At += c.V0;
            // Reads the table entry at index A0 (2 bytes per entry); values below 128 select the
            // first routine address, and 128 or more select the second and are reduced by 128.
            c.V1 = a.ReadU16(c.At + 5856);
            c.V0 = (c.V1 < 128) ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = 2149318656;
                c.V0 += 31228;
                a.WriteU32(c.A2 + 184, c.V0);
            } else {
                c.V0 = 2149384192;
                c.V0 -= 31736;
                a.WriteU32(c.A2 + 184, c.V0);
                c.V1 -= 128;
            }
            // Stores 0x8000 plus the reduced entry into +48: an entry of 130 yields 0x8002, an
            // entry of 40 yields 0x8028.
            c.V0 = 32768;
            c.V0 += c.V1;
            a.WriteU16(c.A2 + 48, (ushort)c.V0);
            // Skips the step checks so the chosen routine runs in the same call as setup.
            goto L0;
        }
        c.V1 = a.ReadU16(c.A2 + 180);
        // Only steps 1 to 4 reach the marking block; step 5 and above go straight to the call.
        if (c.V0 != 0) {
            c.V0 = a.ReadU8(c.A2 + 72);
            if (c.V0 == 0) {
                c.A1 = c.V1 >> 3;
            } else {
                c.A1 = c.V1 >> 3;
                // Sets the bit for the copy in +180, because +48 was rewritten during setup; a
                // later entity whose +48 equals that copy then calls TE2_DestroyEntity at step 0.
                c.A0 = c.V1 & 7;
                c.V0 = 1;
                c.At = 2147745792;
                c.At += c.A1;
                c.V1 = a.ReadU8(c.At - 16664);
                c.V0 = c.V0 << (int)c.A0;
                c.V1 |= c.V0;
                c.V0 = 5;
                c.At = 2147745792;
                c.At += c.A1;
                a.WriteU8(c.At - 16664, (byte)c.V1);
                // With step 5, later calls fail the below-5 test and skip this block while the
                // step stays at 5 or above.
                a.WriteU16(c.A2 + 44, (ushort)c.V0);
            }
        }
        L0: ;
        c.V0 = a.ReadU32(c.A2 + 184);
        c.A0 = c.A2;
        c.RA = 2149357128;
        // Calls the routine whose address is in +184, with the entity in A0.
        Dispatcher.Call(c, m, c.V0);
        L1: ;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Takes in A0 a pointer to halfword pairs ended by the value 0xFF and a flag byte in A1, and
    /// returns one bit per pair in V0. For each pair it adds (flag nonzero) or subtracts (flag
    /// zero) the first halfword from the +2 halfword of the object whose pointer sits at a fixed
    /// address, adds the second halfword to that object's +6, and calls a routine pointer read from
    /// another fixed address with those signed 16-bit values in A0 and A1, SP+16 in A2 and zero in
    /// A3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_CheckColliderOffsets(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 88;
        a.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0;
        a.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 0xFF;
        a.WriteU32(c.SP + 84, c.RA);
        goto L2;
        L0: ;
        Interrupts.Poll(c, m);
        // V0 holds the low byte of A1, set before the poll, and chooses add or subtract.
        if (c.V0 == 0) {
            // S1 shifts left before each new bit, so the first pair ends in the highest bit used:
            // hit, miss, hit gives binary 101, which is 5.
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.V0 = a.ReadU16(c.V0 + 2);
            c.S0 += 2;
            c.V0 += c.A0;
            goto L1;
        }
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15764);
        c.V1 = a.ReadU16(c.S0);
        c.V0 = a.ReadU16(c.V0 + 2);
        c.S0 += 2;
        c.V0 -= c.V1;
        L1: ;
        c.A0 = c.V0;
        // Shifting left then arithmetic right by 16 keeps the low 16 bits sign-extended: 0xFFF0 +
        // 0x20 = 0x10010 becomes 16, and 0x10 - 0x20 becomes -16.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147942400;
        c.V0 = a.ReadU32(c.V0 - 15764);
        c.A2 = c.SP + 16;
        c.A1 = a.ReadU16(c.V0 + 6);
        c.V0 = a.ReadU16(c.S0);
        c.A3 = 0;
        c.A1 += c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14664);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149357308;
        Dispatcher.Call(c, m, c.V0);
        // Bit 0 of the word at SP+16, the slot passed in A2, becomes the new low bit of the
        // result.
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.S0 += 2;
        } else {
            c.S0 += 2;
            c.S1 |= 1;
        }
        c.V0 = 0xFF;
        L2: ;
        // The terminator test uses the sign-extended halfword, so only 0x00FF ends the list;
        // 0xFFFF becomes -1 and is read as an offset.
        c.V1 = (uint)(short)a.ReadU16(c.S0);
        c.A0 = a.ReadU16(c.S0);
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 0xFF;
            goto L0;
        }
        c.V0 = c.S2 & 0xFF;
        // The result is cut to 8 bits, so with more than eight pairs the earliest pairs' bits are
        // lost.
        c.V0 = c.S1 & 0xFF;
        c.RA = a.ReadU32(c.SP + 84);
        c.S2 = a.ReadU32(c.SP + 80);
        c.S1 = a.ReadU32(c.SP + 76);
        c.S0 = a.ReadU32(c.SP + 72);
        c.SP += 88;
    }

    /// <summary>
    /// Keeps the entity in A0 tied to the object whose pointer is at +128. Step 0 calls
    /// TE2_InitializeEntity with a fixed address and records that object's +38 in +140; steps 0 and
    /// 1 then share the update below, and any other step returns at once. Each update counts in
    /// byte +124, copies the object's +2 and +6 into the entity, and calls TE2_DestroyEntity on the
    /// entity when the object's +38 no longer matches +140.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityUnkId13(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L1;
            goto L0;
        }
        c.A0 = 2149056512;
        c.A0 += 2368;
        c.RA = 2149357452;
        TE2_InitializeEntity(c, m);
        c.V0 = a.ReadU32(c.S0 + 128);
        c.V0 = a.ReadU16(c.V0 + 38);
        a.WriteU16(c.S0 + 140, (ushort)c.V0);
        L0: ;
        // Counts 0 to 4 are incremented; a count of 5 or more triggers a spawn attempt and resets
        // to 0, so from 0 an attempt happens on every sixth call.
        c.V0 = a.ReadU8(c.S0 + 124);
        c.V1 = c.V0 + 1;
        c.V0 = (c.V0 < 5) ? 1U : 0U;
        if (c.V0 != 0) {
            a.WriteU8(c.S0 + 124, (byte)c.V1);
        } else {
            a.WriteU8(c.S0 + 124, (byte)c.V1);
            // TE2_AllocEntity gets a fixed base in A0 and that base plus 6016 in A1; a zero return
            // skips all writes to a new entity.
            c.A0 = 2148007936;
            c.A0 -= 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149357512;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149357536;
                // The call receives 2, this entity and the new one; the new entity then gets 2 at
                // +38, a fixed routine address at +40 and this entity's +48.
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = 2;
                a.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = 2149384192;
                c.V0 -= 32204;
                a.WriteU32(c.S1 + 40, c.V0);
                c.V0 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S1 + 48, (ushort)c.V0);
            }
            // The count resets even when allocation returns zero, so a failed attempt waits
            // another six calls.
            a.WriteU8(c.S0 + 124, (byte)0);
        }
        c.V0 = a.ReadU32(c.S0 + 128);
        c.V1 = a.ReadU32(c.S0 + 128);
        c.V0 = a.ReadU16(c.V0 + 2);
        a.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6);
        c.V1 = a.ReadU32(c.S0 + 128);
        a.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = a.ReadU16(c.V1 + 38);
        c.V0 = a.ReadU16(c.S0 + 140);
        // A change in the object's +38 from the value captured at step 0 ends this entity.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149357632;
            TE2_DestroyEntity(c, m);
        }
        L1: ;
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Spawns up to count entities (low byte of A1) near the entity in A0. The first x is its +2
    /// plus A3, the y is its +6 plus the fifth argument, and x moves by the seventh argument,
    /// sign-extended from 16 bits, per entity. Each allocated entity gets 20 at +38, a fixed
    /// routine address at +40, the low byte of A2 at +48, the sixth argument's low byte plus the
    /// loop index at +148, and +36 one above the source's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 64;
        // After SP drops by 64, SP+80, SP+84 and SP+88 are the caller's fifth, sixth and seventh
        // argument slots.
        c.V1 = a.ReadU32(c.SP + 80);
        a.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 52, c.S7);
        a.WriteU32(c.SP + 60, c.RA);
        a.WriteU32(c.SP + 56, c.FP);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 32, c.S2);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S3 + 6);
        c.S2 = a.ReadU8(c.SP + 84);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2);
        c.V1 = a.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFF;
        // The count is a byte, so only zero skips the loop.
        if ((int)c.V0 <= 0) {
            c.S7 = c.A2;
        } else {
            c.S7 = c.A2;
            c.S5 = 2148007936;
            c.S5 -= 23544;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 2149357784;
                TE2_AllocEntity(c, m);
                c.A0 = c.V0;
                // On a zero allocation the fields are skipped but the index and x still advance,
                // so later entities keep their spacing.
                if (c.A0 == 0) {
                    c.V0 = 20;
                } else {
                    c.V0 = 20;
                    a.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 2149384192;
                    c.V0 -= 26000;
                    a.WriteU32(c.A0 + 40, c.V0);
                    c.V0 = c.S7 & 0xFF;
                    a.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2, (ushort)c.S1);
                    a.WriteU16(c.A0 + 6, (ushort)c.FP);
                    c.At = 2149056512;
                    c.At += c.V0;
                    // +26 and +28 both take the halfword entry chosen by the same index written to
                    // +148, at 2 bytes per entry.
                    c.V1 = a.ReadU16(c.At + 5936);
                    c.V0 = 3;
                    a.WriteU8(c.A0 + 25, (byte)c.V0);
                    a.WriteU16(c.A0 + 26, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S3 + 36);
                    c.V0 += 1;
                    a.WriteU16(c.A0 + 36, (ushort)c.V0);
                }
                c.S0 += 1;
                c.V0 = c.S4 & 0xFF;
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0U;
                if (c.V0 == 0) break;
                // Example: x 100, step -8 and count 3 place entities at x 100, 92 and 84.
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = a.ReadU32(c.SP + 60);
        c.FP = a.ReadU32(c.SP + 56);
        c.S7 = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP += 64;
    }

    /// <summary>
    /// Follows the same pattern as TE2_EntityExplosionVariantsSpawner: count in the low byte of A1,
    /// x from the source's +2 plus A3, y from its +6 plus the fifth argument at SP+72, and x step
    /// from the seventh argument at SP+80, sign-extended. Each allocated entity gets 21 at +38, its
    /// own fixed routine address at +40, the loop index at +48 and +36 one above the source's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityGreyPuffSpawner(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 56;
        c.V1 = a.ReadU32(c.SP + 72);
        a.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        a.WriteU32(c.SP + 52, c.RA);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 40, c.S4);
        a.WriteU32(c.SP + 36, c.S3);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S2 + 6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 2);
        c.V1 = a.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFF;
        if ((int)c.V0 <= 0) {
            c.S0 = 0;
        } else {
            c.S0 = 0;
            c.S4 = 2148007936;
            c.S4 -= 23544;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149358072;
                TE2_AllocEntity(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0) {
                    c.V0 = 21;
                } else {
                    c.V0 = 21;
                    a.WriteU16(c.V1 + 38, (ushort)c.V0);
                    c.V0 = 2149384192;
                    c.V0 -= 25760;
                    a.WriteU32(c.V1 + 40, c.V0);
                    a.WriteU16(c.V1 + 2, (ushort)c.S1);
                    a.WriteU16(c.V1 + 6, (ushort)c.S6);
                    // +48 receives the loop index, so consecutive entities get 0, 1, 2 and so on.
                    a.WriteU16(c.V1 + 48, (ushort)c.S0);
                    c.V0 = a.ReadU16(c.S2 + 36);
                    c.V0 += 1;
                    a.WriteU16(c.V1 + 36, (ushort)c.V0);
                }
                // Failed allocations still use up an index and an x step.
                c.S0 += 1;
                c.V0 = c.S3 & 0xFF;
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1U : 0U;
                if (c.V0 == 0) break;
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP += 56;
    }

    /// <summary>
    /// Runs one update of the entity in A0, kept in A2. Step 0 sets +52, +22, +84, +24, +12 and
    /// +86, partly from tables indexed by bytes +148 and +48, and advances the step. Later calls
    /// count in +82, move +4 by the value at +12, raise +86 on even counts and call
    /// TE2_DestroyEntity once the count passes a limit chosen by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityExplosionVariants(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0) {
            c.A0 = 201326592;
        } else {
            c.A0 = 201326592;
            c.A0 |= 8192;
            c.V0 = a.ReadU8(c.A2 + 148);
            c.V1 = a.ReadU16(c.A2 + 44);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At += c.V0;
            // +12 takes a 32-bit entry indexed by byte +148 at 4 bytes per entry; +86 takes a byte
            // from another table indexed directly by +48.
            c.A1 = a.ReadU32(c.At + 5992);
            c.V1 += 1;
            a.WriteU32(c.A2 + 52, c.A0);
            c.A0 = a.ReadU16(c.A2 + 48);
            c.V0 = 33173;
            a.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = 2;
            a.WriteU16(c.A2 + 84, (ushort)c.V0);
            a.WriteU32(c.A2 + 12, c.A1);
            c.At = 2149056512;
            c.At += c.A0;
            c.A0 = a.ReadU8(c.At + 6016);
            c.V0 = 16;
            a.WriteU8(c.A2 + 24, (byte)c.V0);
            // The step goes from 0 to 1, so setup runs once per entity unless the step is reset.
            a.WriteU16(c.A2 + 44, (ushort)c.V1);
            a.WriteU16(c.A2 + 86, (ushort)c.A0);
            goto L0;
        }
        c.V0 = a.ReadU16(c.A2 + 82);
        c.A0 = a.ReadU32(c.A2 + 12);
        c.V0 += 1;
        a.WriteU16(c.A2 + 82, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 + 4);
        c.V1 = a.ReadU16(c.A2 + 82);
        // Each later call subtracts the 32-bit value at +12 from the 32-bit value at +4.
        c.V0 -= c.A0;
        // +86 grows only when the new count is even: counts 1 to 4 raise it at 2 and 4.
        c.V1 &= 1;
        if (c.V1 != 0) {
            a.WriteU32(c.A2 + 4, c.V0);
        } else {
            a.WriteU32(c.A2 + 4, c.V0);
            c.V0 = a.ReadU16(c.A2 + 86);
            c.V0 += 1;
            a.WriteU16(c.A2 + 86, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.A2 + 48);
        c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At += c.V0;
        // The limit is a halfword entry at index +48; the entity is destroyed when the signed
        // count exceeds it, for example at count 11 for a limit of 10.
        c.V0 = a.ReadU16(c.At + 6020);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
        if (c.V0 != 0) {
            c.A0 = c.A2;
            c.RA = 2149358416;
            TE2_DestroyEntity(c, m);
        }
        L0: ;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Runs one update of the entity in A0, kept in A1, shaped like TE2_EntityExplosionVariants.
    /// Step 0 sets +52, +22, +84 to 5, +86 to 1, +24 and +25, takes +26, +28 and +12 from tables
    /// indexed by +48, and advances the step. Later calls count in +82, subtract +12 from +4 and
    /// raise +86 on even counts, ending after a fixed count rather than a table limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_EntityGreyPuff(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 24;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44);
        if (c.V0 != 0) {
            c.V0 = 201326592;
        } else {
            c.V0 = 201326592;
            c.V0 |= 8192;
            a.WriteU32(c.A1 + 52, c.V0);
            c.V0 = 33173;
            a.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = a.ReadU16(c.A1 + 48);
            c.V1 = 3;
            a.WriteU8(c.A1 + 25, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 48);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At += c.V0;
            // +26 and +28 share one halfword entry (2 bytes per entry), while +12 takes a 32-bit
            // entry at 4 bytes per entry from the table at offset 5968.
            c.V0 = a.ReadU16(c.At + 5952);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 26, (ushort)c.V0);
            a.WriteU16(c.A1 + 28, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 44);
            c.At = 2149056512;
            c.At += c.V1;
            c.V1 = a.ReadU32(c.At + 5968);
            c.V0 += 1;
            a.WriteU16(c.A1 + 44, (ushort)c.V0);
            a.WriteU32(c.A1 + 12, c.V1);
            goto L0;
        }
        c.V0 = a.ReadU16(c.A1 + 82);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0 += 1;
        a.WriteU16(c.A1 + 82, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU16(c.A1 + 82);
        c.V0 -= c.A0;
        c.V1 &= 1;
        if (c.V1 != 0) {
            a.WriteU32(c.A1 + 4, c.V0);
        } else {
            a.WriteU32(c.A1 + 4, c.V0);
            c.V0 = a.ReadU16(c.A1 + 86);
            c.V0 += 1;
            a.WriteU16(c.A1 + 86, (ushort)c.V0);
        }
        // TE2_DestroyEntity is called once the signed count reaches 37; if +82 is 0 after setup,
        // that is the 37th call after it.
        c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
        c.V0 = ((int)c.V0 < 37) ? 1U : 0U;
        if (c.V0 == 0) {
            c.A0 = c.A1;
            c.RA = 2149358660;
            TE2_DestroyEntity(c, m);
        }
        L0: ;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
