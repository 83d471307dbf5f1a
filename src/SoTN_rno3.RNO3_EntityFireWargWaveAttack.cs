/*
 * Runs a five-step state machine for one entity, with the step index held at offset 44; each call
 * picks its step from a table of code addresses read from memory. Step 0 spawns a companion entity
 * and initialises this one. It then gets a record index from a function pointer and fills each
 * node of a linked list, starting at that record, with positions, colour-like bytes and paired
 * bytes taken from the entity. Steps 1 to 3 move the entity and change bytes 70 and 71 under a
 * countdown at offset 124, and step 4 waits out a last countdown before passing the entity to a
 * fixed routine. func_801C1408_rno3 repeats the list-filling tail of step 0 and relies on the
 * 32-byte stack frame that RNO3_EntityFireWargWaveAttack builds.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S0 for the whole call. S0, S1 and RA are
        /// saved at SP+16, +20 and +24 in a 32-byte frame and restored at the shared exit, which a
        /// step of 5 or more reaches directly with no other change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityFireWargWaveAttack(CpuContext c, IMemory mem) {
            var m = (PSMemory)mem;
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            c.V1 = m.ReadU16(c.S0 + 44);
            c.V0 = c.V1 < 5 ? 1U : 0U;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801C1478;
            }
            c.V0 = c.V1 << 2;
            // The table entry sits at base + 244 + step*4, so step 2 reads the word at base + 252;
            // an address that matches none of the five labels goes to Dispatcher.Call and returns.
            c.At = 2149253120U;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At + 244);
            uint branchTarget = c.V0;
            switch (branchTarget) {
                case 0x801C1360: goto L_801C1360;
                case 0x801C1520: goto L_801C1520;
                case 0x801C1594: goto L_801C1594;
                case 0x801C162C: goto L_801C162C;
                case 0x801C16B0: goto L_801C16B0;
                default: Dispatcher.Call(c, mem, c.V0); return;
            }
        // Step 0. If no entity can be allocated, this entity goes straight to the fixed routine at
        // L_801C1470.
        L_801C1360:
            c.A1 = 2148007936U;
            c.A1 = c.A1 - 16168;
            c.A0 = c.S0;
            c.RA = 2149323632U;
            RNO3_AllocEntity(c, mem);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                goto L_801C1470;
            }
            c.A0 = 1632U;
            c.RA = 2149323652U;
            RNO3_PlaySfxPositional(c, mem);
            c.A0 = 31U;
            c.A1 = c.S1;
            c.RA = 2149323664U;
            RNO3_CreateEntityFromCurrentEntity(c, mem);
            // Copies halfword 20 to the new entity; steps 1 to 3 use it to choose the sign of the
            // move along halfword 2.
            c.V0 = m.ReadU16(c.S0 + 20);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2408;
            m.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149323684U;
            RNO3_InitializeEntity(c, mem);
            // Countdown 124 = 8 sets the length of step 1, and bytes 70 and 71 start at 8 and 0;
            // A0 = 4 and A1 = 6 are the arguments for the pointer call below.
            c.A0 = 4U;
            c.V0 = 8U;
            m.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = 8U;
            m.WriteU8(c.S0 + 70, (byte)c.V0);
            m.WriteU8(c.S0 + 71, (byte)0);
            c.V0 = 2147745792U;
            c.V0 = m.ReadU32(c.V0 - 14408);
            c.A1 = 6U;
            c.RA = 2149323728U;
            Dispatcher.Call(c, mem, c.V0);
            // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1, which means no
            // record and sends the entity to the fixed routine.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801C1470;
            }
            // Multiplies the index a by 52 with shifts: 2a + a = 3a, times 4 = 12a, plus a = 13a,
            // times 4 = 52a. Index 2 gives base + 104.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A2 = 0U;
            // Before the loop the index is stored at offset 100, T2 = halfword 22 + 4 is kept for
            // every node's offset 14, and bit 0x800000 is set in the word at offset 52.
            c.V0 = m.ReadU16(c.S0 + 22);
            c.V1 = 8388608U;
            m.WriteU32(c.S0 + 100, c.A0);
            c.A0 = m.ReadU16(c.S0 + 90);
            c.T2 = c.V0 + 4;
            c.V0 = m.ReadU32(c.S0 + 52);
            c.A0 = c.A0 + 3;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 52, c.V0);
            if (c.A1 == 0) {
                c.V0 = c.A0;
                goto L_801C1478;
            }
            // Derives constants from a = halfword 90 + 3: T1 = a >> 2; T0 = 33, plus 128 if bit 0
            // of a is set; A3 = 89 and A0 = 127, each plus 128 if bit 1 is set. Halfword 90 = 0
            // gives a = 3, T1 = 0, T0 = 161, A3 = 217, A0 = 255; halfword 90 = 1 gives a = 4, T1 =
            // 1, T0 = 33, A3 = 89, A0 = 127.
            c.V0 = c.A0;
            c.V0 = c.V0 & 65535;
            c.T1 = c.V0 >> 2;
            c.V0 = c.A0 & 1;
            c.V0 = c.V0 << 7;
            c.T0 = c.V0 | 33;
            c.V0 = c.A0 & 2;
            c.V0 = c.V0 << 6;
            c.A3 = c.V0 | 89;
            c.A0 = c.V0 | 127;
        // Each node holds four groups at a 12-byte stride: coordinate pairs at 8/10, 20/22, 32/34
        // and 44/46, bytes 4–6, 16–18, 28–30 and 40–42 all set to 64, and byte pairs at 12/13,
        // 24/25, 36/37 and 48/49.
        L_801C12C8:
            Interrupts.Poll(c, mem);
            m.WriteU8(c.A1 + 12, (byte)c.T0);
            // Reads byte 12 back so that the +45 below works on the stored 8-bit value: T0 = 161
            // gives 206 and T0 = 33 gives 78.
            c.V0 = m.ReadU8(c.A1 + 12);
            m.WriteU16(c.A1 + 26, (ushort)c.T1);
            m.WriteU16(c.A1 + 14, (ushort)c.T2);
            m.WriteU8(c.A1 + 24, (byte)c.T0);
            m.WriteU8(c.A1 + 49, (byte)c.A3);
            m.WriteU8(c.A1 + 25, (byte)c.A3);
            m.WriteU8(c.A1 + 37, (byte)c.A0);
            m.WriteU8(c.A1 + 13, (byte)c.A0);
            c.V0 = c.V0 + 45;
            m.WriteU8(c.A1 + 36, (byte)c.V0);
            m.WriteU8(c.A1 + 48, (byte)c.V0);
            // The groups at 8 and 32 get halfword 2 minus 16, and those at 20 and 44 get it plus
            // 16; all four take halfword 6 as their second coordinate.
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V1 = c.V0 - 16;
            c.V0 = c.V0 + 16;
            m.WriteU16(c.A1 + 32, (ushort)c.V1);
            m.WriteU16(c.A1 + 8, (ushort)c.V1);
            m.WriteU16(c.A1 + 44, (ushort)c.V0);
            m.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S0 + 6);
            c.V0 = 64U;
            m.WriteU8(c.A1 + 28, (byte)c.V0);
            m.WriteU8(c.A1 + 4, (byte)c.V0);
            m.WriteU8(c.A1 + 29, (byte)c.V0);
            m.WriteU8(c.A1 + 5, (byte)c.V0);
            m.WriteU8(c.A1 + 30, (byte)c.V0);
            m.WriteU8(c.A1 + 6, (byte)c.V0);
            m.WriteU8(c.A1 + 40, (byte)c.V0);
            m.WriteU8(c.A1 + 16, (byte)c.V0);
            m.WriteU8(c.A1 + 41, (byte)c.V0);
            m.WriteU8(c.A1 + 17, (byte)c.V0);
            m.WriteU8(c.A1 + 42, (byte)c.V0);
            m.WriteU8(c.A1 + 18, (byte)c.V0);
            m.WriteU16(c.A1 + 46, (ushort)c.V1);
            m.WriteU16(c.A1 + 34, (ushort)c.V1);
            m.WriteU16(c.A1 + 22, (ushort)c.V1);
            m.WriteU16(c.A1 + 10, (ushort)c.V1);
            c.V0 = m.ReadU16(c.S0 + 36);
            m.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 55U;
            m.WriteU16(c.A1 + 50, (ushort)c.V0);
            // Byte 19 gets four times the node's place in the list (0, 4, 8, ...), then the link
            // word at offset 0 gives the next node; a zero link ends the loop.
            m.WriteU8(c.A1 + 19, (byte)c.A2);
            m.WriteU8(c.A1 + 31, (byte)0);
            c.A1 = m.ReadU32(c.A1);
            if (c.A1 == 0) {
                c.A2 = c.A2 + 4;
                goto L_801C147C;
            }
            c.A2 = c.A2 + 4;
            goto L_801C12C8;
        // Step 1 lasts 8 calls: halfword 6 drops by 1, byte 71 rises by 1, halfword 2 moves by 4
        // (down when halfword 20 is zero, up otherwise), and byte 70 rises by 4, so 8 becomes 40.
        L_801C1520:
            c.A0 = c.S0;
            c.RA = 2149324072U;
            func_801C10D4(c, mem);
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 71);
            c.V1 = m.ReadU16(c.S0 + 20);
            c.V0 = c.V0 + 1;
            if (c.V1 == 0) {
                m.WriteU8(c.S0 + 71, (byte)c.V0);
                goto L_801C10F0;
            }
            m.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 4;
            goto L_801C10F4;
        L_801C10F0:
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 4;
        L_801C10F4:
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 70);
            c.V1 = m.ReadU16(c.S0 + 124);
            // Only the low 16 bits of the countdown are tested, through the shift by 16. At zero
            // the next countdown is 20 and the step at offset 44 goes up by one.
            c.V0 = c.V0 + 4;
            c.V1 = c.V1 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                m.WriteU8(c.S0 + 70, (byte)c.V0);
                goto L_801C147C;
            }
            m.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 44);
            c.V1 = 20U;
            goto L_801C161C;
        // Step 2 lasts 20 calls: halfword 6 drops and byte 71 rises by 1 only while byte 71 is
        // below 192, halfword 2 moves by 2, and byte 70 loses 1 because adding 255 wraps in the
        // byte, taking it from 40 to 20.
        L_801C1594:
            c.A0 = c.S0;
            c.RA = 2149324188U;
            func_801C10D4(c, mem);
            c.V0 = m.ReadU8(c.S0 + 71);
            c.V0 = c.V0 < 192 ? 1U : 0U;
            if (c.V0 == 0) {
                goto L_801C1164;
            }
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V1 = m.ReadU8(c.S0 + 71);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 + 1;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
            m.WriteU8(c.S0 + 71, (byte)c.V1);
        L_801C1164:
            c.V0 = m.ReadU16(c.S0 + 20);
            if (c.V0 != 0) {
                goto L_801C1188;
            }
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 2;
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 70);
            c.V1 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 255;
            c.V1 = c.V1 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                m.WriteU8(c.S0 + 70, (byte)c.V0);
                goto L_801C147C;
            }
            m.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 44);
            // Either direction gives step 3 a countdown of 16.
            c.V1 = 16U;
            goto L_801C161C;
        L_801C1188:
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 2;
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 70);
            c.V1 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 255;
            c.V1 = c.V1 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                m.WriteU8(c.S0 + 70, (byte)c.V0);
                goto L_801C147C;
            }
            m.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 44);
            c.V1 = 16U;
        // Shared step advance: V1 holds the next countdown and V0 the current step.
        L_801C161C:
            m.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801C147C;
        // Step 3 lasts 16 calls: halfword 6 rises by 1, bytes 71 and 70 each fall by 1, and
        // halfword 2 moves by 1. At expiry the countdown becomes 32, halfword 60 is cleared and
        // the step becomes 4.
        L_801C162C:
            c.A0 = c.S0;
            c.RA = 2149324340U;
            func_801C10D4(c, mem);
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 71);
            c.V1 = m.ReadU16(c.S0 + 20);
            c.V0 = c.V0 + 255;
            if (c.V1 == 0) {
                m.WriteU8(c.S0 + 71, (byte)c.V0);
                goto L_801C119C;
            }
            m.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
            goto L_801C11A0;
        L_801C119C:
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 1;
        L_801C11A0:
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU8(c.S0 + 70);
            c.V1 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 255;
            c.V1 = c.V1 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                m.WriteU8(c.S0 + 70, (byte)c.V0);
                goto L_801C147C;
            }
            m.WriteU8(c.S0 + 70, (byte)c.V0);
            c.V1 = m.ReadU16(c.S0 + 44);
            c.V0 = 32U;
            m.WriteU16(c.S0 + 124, (ushort)c.V0);
            m.WriteU16(c.S0 + 60, (ushort)0);
            c.V1 = c.V1 + 1;
            m.WriteU16(c.S0 + 44, (ushort)c.V1);
            goto L_801C147C;
        // Step 4 only counts down its 32 calls, then falls through into L_801C1470.
        L_801C16B0:
            c.A0 = c.S0;
            c.RA = 2149324472U;
            func_801C10D4(c, mem);
            c.V0 = m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_801C147C;
            }
        // Passes this entity in A0 to the routine at a fixed address. This is reached when step 4
        // expires, when allocation fails or when the index is -1.
        L_801C1470:
            c.A0 = c.S0;
            c.RA = 2149324508U;
            Dispatcher.Call(c, mem, 2149282504U);
        L_801C1478:
        L_801C147C:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Enters at the list-filling tail of step 0 without building a frame. It expects S0 to
        /// hold the entity, A0 the record index, V0 halfword 22, A1 the first node and A2 the first
        /// byte-19 value. SP must point at a 32-byte frame whose SP+16, +20 and +24 hold S0, S1 and
        /// RA, because the exit restores them and pops 32 bytes. With A1 zero it only stores the
        /// index and sets the flag bit before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rno3(CpuContext c, IMemory mem) {
            var m = (PSMemory)mem;
            c.V1 = 8388608U;
            m.WriteU32(c.S0 + 100, c.A0);
            c.A0 = m.ReadU16(c.S0 + 90);
            c.T2 = c.V0 + 4;
            c.V0 = m.ReadU32(c.S0 + 52);
            c.A0 = c.A0 + 3;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S0 + 52, c.V0);
            if (c.A1 == 0) {
                c.V0 = c.A0;
                goto L_801C1478;
            }
            c.V0 = c.A0;
            c.V0 = c.V0 & 65535;
            c.T1 = c.V0 >> 2;
            c.V0 = c.A0 & 1;
            c.V0 = c.V0 << 7;
            c.T0 = c.V0 | 33;
            c.V0 = c.A0 & 2;
            c.V0 = c.V0 << 6;
            c.A3 = c.V0 | 89;
            c.A0 = c.V0 | 127;
        // Writes the same per-node fields as the loop in step 0, with A2 rising by 4 per node.
        L_801C14DC:
            Interrupts.Poll(c, mem);
            m.WriteU8(c.A1 + 12, (byte)c.T0);
            c.V0 = m.ReadU8(c.A1 + 12);
            m.WriteU16(c.A1 + 26, (ushort)c.T1);
            m.WriteU16(c.A1 + 14, (ushort)c.T2);
            m.WriteU8(c.A1 + 24, (byte)c.T0);
            m.WriteU8(c.A1 + 49, (byte)c.A3);
            m.WriteU8(c.A1 + 25, (byte)c.A3);
            m.WriteU8(c.A1 + 37, (byte)c.A0);
            m.WriteU8(c.A1 + 13, (byte)c.A0);
            c.V0 = c.V0 + 45;
            m.WriteU8(c.A1 + 36, (byte)c.V0);
            m.WriteU8(c.A1 + 48, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V1 = c.V0 - 16;
            c.V0 = c.V0 + 16;
            m.WriteU16(c.A1 + 32, (ushort)c.V1);
            m.WriteU16(c.A1 + 8, (ushort)c.V1);
            m.WriteU16(c.A1 + 44, (ushort)c.V0);
            m.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S0 + 6);
            c.V0 = 64U;
            m.WriteU8(c.A1 + 28, (byte)c.V0);
            m.WriteU8(c.A1 + 4, (byte)c.V0);
            m.WriteU8(c.A1 + 29, (byte)c.V0);
            m.WriteU8(c.A1 + 5, (byte)c.V0);
            m.WriteU8(c.A1 + 30, (byte)c.V0);
            m.WriteU8(c.A1 + 6, (byte)c.V0);
            m.WriteU8(c.A1 + 40, (byte)c.V0);
            m.WriteU8(c.A1 + 16, (byte)c.V0);
            m.WriteU8(c.A1 + 41, (byte)c.V0);
            m.WriteU8(c.A1 + 17, (byte)c.V0);
            m.WriteU8(c.A1 + 42, (byte)c.V0);
            m.WriteU8(c.A1 + 18, (byte)c.V0);
            m.WriteU16(c.A1 + 46, (ushort)c.V1);
            m.WriteU16(c.A1 + 34, (ushort)c.V1);
            m.WriteU16(c.A1 + 22, (ushort)c.V1);
            m.WriteU16(c.A1 + 10, (ushort)c.V1);
            c.V0 = m.ReadU16(c.S0 + 36);
            m.WriteU16(c.A1 + 38, (ushort)c.V0);
            c.V0 = 55U;
            m.WriteU16(c.A1 + 50, (ushort)c.V0);
            m.WriteU8(c.A1 + 19, (byte)c.A2);
            m.WriteU8(c.A1 + 31, (byte)0);
            c.A1 = m.ReadU32(c.A1);
            if (c.A1 == 0) {
                c.A2 = c.A2 + 4;
                goto L_801C1478;
            }
            c.A2 = c.A2 + 4;
            goto L_801C14DC;
        L_801C1478:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

    }
}
