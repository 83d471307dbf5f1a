/*
 * Five routines that work on entity structures through a shared CpuContext and PSMemory. Each
 * takes its arguments in A0 to A2, returns any value in V0, and keeps RA and the S registers it
 * uses in a stack frame carved from SP. UnkCollisionFunc4_rare moves an entity, then probes along
 * one of four directions through a function pointer read from memory. It adjusts halfwords and
 * words of the structure found through a fixed pointer and returns a flag byte.
 * EntityIntenseExplosion_rare and InitializeUnkEntity_rare initialise an entity when its halfword
 * at +44 is zero and otherwise update it. MakeEntityFromId_rare fills one entity from another plus
 * an id-indexed table, and MakeExplosions_rare allocates up to six entities sharing random values.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_rare {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_rare(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Opens an 88-byte frame: the probe result buffer starts at SP+16, and S0–S5 and RA
            // are saved at SP+56 to SP+83 and restored from there at the end.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 56u, c.S0);
            // S0 keeps the incoming A0 across MoveEntity_rare; it is masked to a direction
            // afterwards.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.RA = 2149246664u;
            // A0 is still the incoming argument here. RA is set to a fixed value before this and
            // every later call, so the callee sees a return address in the context.
            MoveEntity_rare(c, m);
            // S2, S4 and S5 are summed into the returned byte and stay zero unless a branch sets
            // them. S1 holds the first probe's flags and stays zero when that probe finds nothing.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Only the low two bits choose the path: 0 goes to L0, 1 to L2, 2 to L7 and 3 to L9.
            // S0 later becomes 0 to 3, depending on the sign of a word.
            c.S0 = c.S0 & 3u;
            c.V1 = c.S0 & 255u;
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.S1 = 0u;
                goto L2;
            }
            c.S1 = 0u;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 32768u;
                goto L15;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L7;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16u;
                goto L9;
            }
            c.A2 = c.SP + 16u;
            c.V0 = c.S1 & 32768u;
            goto L15;
        L0:
            c.A3 = 0u;
            // Reads the structure pointer P from a fixed address; it is read again after each call
            // instead of being kept across it. S3 is the address of the slot holding the probe
            // function pointer.
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            // The probe gets A0 = signed halfword at P+2, A1 = halfword at P+6 plus 3, A2 = the
            // buffer at SP+16 and A3 = 0. The shifted value is written back to P+6 before the
            // call, so the shift stays even when nothing is found.
            c.A0 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 2u)) << 16)) >> 16);
            c.A1 = c.A1 + 3u;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            // Sign-extends the low 16 bits, so the argument wraps like a 16-bit value: 0xFFFE + 3
            // = 0x10001 becomes 1.
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149246808u;
            Dispatcher.Call(c, m, c.V0);
            // A zero result word means the first probe found nothing; that path goes to L1 with S1
            // still zero.
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L1;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            // S1 takes the low halfword of the result, whose bits 0x8000, 0x1000, 0x2000, 0x0800
            // and 0x4000 are tested at L15.
            c.S1 = mem.ReadU16(c.SP + 16u);
            // The buffer halfword at SP+40 is added to P+6, and a second probe is made at 4 less
            // than the new value.
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 2u)) << 16)) >> 16);
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 - 4u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149246884u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            // If bit 2 of the second result is clear, the method goes straight to L15 with S0
            // still the direction and S2 zero. The returned byte is then the direction plus the
            // flag values.
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L15;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            // On a double hit, S2 becomes 64, P+8 is cleared and P+12 gets minus its absolute
            // value. Example: P+8 = 5 gives S0 = 2 and P+12 = -5; P+8 = -5 gives S0 = 3 and P+12 =
            // -5.
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 2u;
                goto L6;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8u, c.V0);
            goto L5;
        // On a first-probe miss, the word at P+8 is subtracted from the word at P+0 and S2 becomes
        // 128; L3 then moves |P+8| into P+12. Example: P+8 = -4 gives S0 = 2 and P+12 = 4; P+8 = 4
        // gives S0 = 3 and P+12 = 4.
        L1:
            c.A0 = mem.ReadU32(2147942400u - 15432u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8u);
            c.A1 = mem.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0, c.V0);
            } else {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto L3;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8u, c.V0);
            goto L3;
        // Direction 1 mirrors L0: P+6 moves by -3 first, the buffer halfword at SP+48 is added on
        // a hit, and the second probe is 4 beyond. Unlike direction 0, a miss leaves P+12 = -|P+8|
        // and a double hit leaves |P+8|.
        L2:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 2u)) << 16)) >> 16);
            c.A1 = c.A1 - 3u;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149247076u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L4;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S1 = mem.ReadU16(c.SP + 16u);
            c.V1 = mem.ReadU16(c.SP + 48u);
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 2u)) << 16)) >> 16);
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149247152u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L15;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 2u;
                goto L3;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8u, c.V0);
        // Moves P+8 into P+12 and clears P+8; every path arriving here has already given P+8 the
        // wanted sign.
        L3:
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.V1 = mem.ReadU32(c.V0 + 8u);
            mem.WriteU32(c.V0 + 8u, 0u);
            mem.WriteU32(c.V0 + 12u, c.V1);
            goto L14;
        // Direction 1 miss: same subtraction as L1, then L5/L6 give P+12 = -|P+8|. Example: P+8 =
        // 3 gives S0 = 3 and P+12 = -3.
        L4:
            c.A0 = mem.ReadU32(2147942400u - 15432u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8u);
            c.A1 = mem.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0, c.V0);
            } else {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto L5;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8u, c.V0);
        // L5 reads P+8 again. L6 also takes paths that already hold P+8 in V0, clears P+8 and
        // stores its negation in P+12.
        L5:
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
        L6:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12u, c.V0);
            goto L14;
        // Directions 2 and 3 swap roles: P+2 is shifted and passed as A0, signed P+6 as A1, and
        // bit 1 of the second result is tested. P+4 and P+12 play the parts of P+0 and P+8, with
        // the moved value landing in P+8.
        L7:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 6u)) << 16)) >> 16);
            c.A0 = c.A0 + 3u;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149247396u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L8;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S1 = mem.ReadU16(c.SP + 16u);
            // A hit adds the buffer halfword at SP+36 to P+2, and the second probe is at 4 less
            // than that.
            c.V1 = mem.ReadU16(c.SP + 36u);
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 6u)) << 16)) >> 16);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 - 4u;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149247472u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L15;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            // Direction 2 double hit: P+8 gets -|P+12| and P+12 is cleared. S0 is 1 when P+12 was
            // at most zero and 0 otherwise.
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 0u;
                goto L13;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12u, c.V0);
            goto L12;
        // Direction 2 miss: P+4 loses P+12, and L10 leaves P+8 = |P+12|. Example: P+12 = -6 gives
        // S0 = 0 and P+8 = 6.
        L8:
            c.A0 = mem.ReadU32(2147942400u - 15432u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4u);
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.A1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0 + 4u, c.V0);
            } else {
                mem.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L10;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12u, c.V0);
            goto L10;
        // Direction 3 shifts P+2 by -3, adds the buffer halfword at SP+44 on a hit and probes 4
        // beyond. A miss leaves P+8 = -|P+12| via L11–L13; a double hit leaves |P+12| via L10.
        L9:
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404u;
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 6u)) << 16)) >> 16);
            c.A0 = c.A0 - 3u;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149247660u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
                goto L11;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.S1 = mem.ReadU16(c.SP + 16u);
            c.V1 = mem.ReadU16(c.SP + 44u);
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(((int)(unchecked(mem.ReadU16(c.V0 + 6u)) << 16)) >> 16);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149247736u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L15;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 0u;
                goto L10;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12u, c.V0);
        // Moves P+12 into P+8 and clears P+12, the swapped counterpart of L3.
        L10:
            c.V0 = mem.ReadU32(2147942400u - 15432u);
            c.V1 = mem.ReadU32(c.V0 + 12u);
            mem.WriteU32(c.V0 + 12u, 0u);
            mem.WriteU32(c.V0 + 8u, c.V1);
            goto L14;
        L11:
            c.A0 = mem.ReadU32(2147942400u - 15432u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4u);
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.A1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0 + 4u, c.V0);
            } else {
                mem.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto L12;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12u, c.V0);
        // L12 reads P+12 again; L13 clears it and stores its negation in P+8, the counterpart of
        // L5/L6.
        L12:
            c.V1 = mem.ReadU32(2147942400u - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
        L13:
            mem.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8u, c.V0);
        // Every path arrives at L15 with V0 = S1 & 0x8000. On miss paths S1 is zero, so no flag
        // adds anything.
        L14:
            c.V0 = c.S1 & 32768u;
        // Each test uses the mask computed one step earlier, so order sets priority. 0x8000 gives
        // S4 = 4, then 0x1000 overrides it with 8 and 0x2000 with 12. 0x0800 gives S5 = 32, and
        // 0x4000 overrides it with 16.
        L15:
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 4096u;
            } else {
                c.V0 = c.S1 & 4096u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 8192u;
            } else {
                c.V0 = c.S1 & 8192u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 2048u;
            } else {
                c.V0 = c.S1 & 2048u;
                c.S4 = 12u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 16384u;
            } else {
                c.V0 = c.S1 & 16384u;
                c.S5 = 32u;
            }
            if (c.V0 == 0u) {
                c.V0 = c.S0 + c.S2;
            } else {
                c.V0 = c.S0 + c.S2;
                c.S5 = 16u;
            }
            // The result is the low byte of S0 + S2 + S4 + S5. Example: direction 0, double hit,
            // P+8 = 5 and S1 = 0x8000 give 2 + 64 + 4 = 70.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            // Only V0 carries the result out; the saved registers are restored over everything
            // else.
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }
        /// <summary>
        /// Steps the entity in A0. When the halfword at +44 is zero it runs the set-up at L0.
        /// Otherwise it counts updates at +82 and, once the count reaches 37, passes the entity to
        /// the fixed-address routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_rare(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                goto L0;
            }
            // The counter at +82 is bumped first. Its new parity decides whether +86 is also
            // bumped, so +86 rises once per two updates.
            c.V0 = mem.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.V1 = mem.ReadU16(c.S0 + 82u);
            // The word at +4 drops by 16384 on every update, in both branches.
            c.V0 = c.V0 - 16384u;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u) {
                mem.WriteU32(c.S0 + 4u, c.V0);
            }
            else {
                mem.WriteU32(c.S0 + 4u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 86u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }
            // The counter is compared as a signed 16-bit value. Below 37 the method returns; from
            // 37 on, every update passes the entity to the routine.
            c.V0 = (uint)(((int)(unchecked(mem.ReadU16(c.S0 + 82u))) << 16) >> 16);
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L1;
            }
            c.A0 = c.S0;
            c.RA = 2149248268u;
            Dispatcher.Call(c, m, 2149228376u);
            goto L1;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1828u;
            c.RA = 2149248080u;
            InitializeEntity_rare(c, m);
            c.V0 = 33136u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 5u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            // Bits 0xF0 of +48 choose the look: clear keeps +22 = 33136 and byte +24 = 48, while
            // set gives +22 = 33173 and byte +24 = 16.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) {
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            } else {
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            // A nonzero high byte of +48 replaces +36, and +36 then gets 8 added either way.
            // Example: +48 = 0x0310 gives +22 = 33173, +24 = 16 and +36 = 3 + 8 = 11.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 36u);
            c.V0 = c.V0 + 8u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
        L1:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// With +44 zero, it initialises the entity in A0 and increments +44, so later calls take
        /// the update branch. The update moves and animates the entity and passes it to the
        /// fixed-address routine when AnimateEntity_rare returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_rare(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                goto L0;
            }
            c.RA = 2149248440u;
            // A0 still holds the entity from entry. AnimateEntity_rare then takes a table address
            // in A0 and the entity in A1.
            MoveEntity_rare(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5276u;
            c.A1 = c.S0;
            c.RA = 2149248456u;
            AnimateEntity_rare(c, m);
            if (c.V0 != 0u) {
                goto L1;
            }
            c.A0 = c.S0;
            c.RA = 2149248472u;
            Dispatcher.Call(c, m, 2149228376u);
            goto L1;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1828u;
            c.RA = 2149248336u;
            InitializeEntity_rare(c, m);
            // Writes fixed set-up values to byte +108, to both +26 and +28, and to +84 and +86.
            c.V0 = 240u;
            mem.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = 416u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            // +36 rises by 16. +22 takes the halfword at +48 if it is nonzero, else 33120.
            c.V0 = mem.ReadU16(c.S0 + 36u);
            c.V1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 16u;
            if (c.V1 == 0u) {
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 33120u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            // Incrementing +44 last makes the next call take the update branch.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L1:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Fills the entity in A2 from an id in A0 and a source entity in A1. It first passes the
        /// destination to the fixed-address routine, then writes the id, a table word and fields
        /// copied from the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_rare(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 2149248532u;
            Dispatcher.Call(c, m, 2149228376u);
            // Only the low 16 bits of the id are stored and used as the index. Entries are 4 bytes
            // from 2149056512 + 1632, so id 3 reads offset 12 into +40.
            mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
            c.S0 = c.S0 & 65535u;
            c.S0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 1632u);
            mem.WriteU32(c.S1 + 40u, c.V0);
            // Copies halfwords +2, +6, +90, +36 and +84 from source to destination and writes a
            // fixed word to +52.
            c.V0 = mem.ReadU16(c.S2 + 2u);
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 90u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36u);
            c.V1 = 3439329280u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 84u);
            c.V1 = c.V1 | 8192u;
            mem.WriteU32(c.S1 + 52u, c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            // If bit 0x8000 of the source's +22 is set, the destination's +22 comes from the
            // source's +106; otherwise +22 is copied directly.
            c.V1 = mem.ReadU16(c.S2 + 22u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 == 0u) {
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                goto L0;
            }
            c.V0 = mem.ReadU16(c.S2 + 106u);
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        L0:
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Makes six allocation attempts in the range S2 to S2 + 6016 and sets up each entity
        /// obtained with values shared by the batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_rare(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149248728u;
            Random_rare(c, m);
            // Both values are drawn once, before the loop. S4 is 0 to 3, and S3 is a step of 256
            // from -2048 to 1792 in two's complement; a nibble of 3 gives 768 - 2048 = -1280.
            c.S4 = c.V0 & 3u;
            c.RA = 2149248736u;
            Random_rare(c, m);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 10152u;
            c.S5 = 6u;
            // A0 is set to the range start before every AllocEntity_rare, since the previous
            // pass's calls ran on the same context.
            c.A0 = c.S2;
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016u;
            c.RA = 2149248776u;
            AllocEntity_rare(c, m);
            c.S0 = c.V0;
            // A zero from AllocEntity_rare skips the set-up but still counts as a pass, so fewer
            // than six entities may result.
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = 2147942400u - 15432u;
                c.A1 = mem.ReadU32(c.A1);
                c.A2 = c.S0;
                c.RA = 2149248804u;
                // The new entity goes in A2 to the routine at 2149225004, with 2 in A0 and the
                // pointer from the fixed address in A1.
                Dispatcher.Call(c, m, 2149225004u);
                // Byte +133 gets 6 minus the pass index, running from 6 down to 1; +128 and +132
                // get the shared S3 and S4.
                c.V0 = c.S5 - c.S1;
                mem.WriteU8(c.S0 + 133u, (byte)c.V0);
                mem.WriteU16(c.S0 + 128u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 132u, (byte)c.S4);
            }
            // The loop stops once S1 reaches 6.
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L1;
            }
            c.A0 = c.S2;
            goto L0;
        L1:
            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
