/*
 * Runs a per-entity step machine for the entity passed in A0: the halfword at offset 44 holds its
 * state, and each call runs one handler for that state. The handlers initialize the entity, scan a
 * 32-slot table for a slot whose field at 38 equals 3, wait on mask bits of a shared flags word at
 * a fixed address, animate the entity, call func_801AAC0C with step numbers, and finally destroy
 * it. Several handlers call func_801A5F28 on each call, which eases a shared 32-bit word toward
 * 384 minus its argument; a later handler waits until that word is exactly 128. Handlers
 * coordinate with each other and with other code only through entity fields and the fixed words
 * they set and test, such as the flags word's masks 1, 2 and 0x8000.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        /// <summary>
        /// Moves the word at the fixed address built below one unit toward 384 - A0, and snaps it
        /// to the target once it is within one. For A0 = 256 the target is 128: a current value of
        /// 120 becomes 121, and 127 becomes 128. Only the low halfword is read to measure the
        /// distance, but the full word is incremented or decremented.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801A5F28(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 384u /* 0x180 */;
            c.A1 = 2148073472u;
            // The sign-extended add of the low offset to the high half forms the address of the
            // shared word. L_801AC4C8 reads this same address back after stepping.
            c.A1 = (uint)((long)(int)c.A1 + 29708);
            c.V1 = mem.ReadU16(c.A1);
            // A0 now holds the target, 384 minus the argument.
            c.A0 = c.V0 - c.A0;
            c.V1 = c.A0 - c.V1;
            // The shift pair sign-extends the 16-bit difference, so a target below the current
            // value gives a negative distance. For example, target 64 with current 100 gives -36.
            c.V1 = (uint)(c.V1 << (int)unchecked((uint)16));
            c.V1 = (uint)((int)c.V1 >> (int)unchecked((uint)16));
            // A distance of 2 or more moves the value up by one.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0){
            c.V0 = mem.ReadU32(c.A1);
            c.V0 = c.V0 + 1u;
            } else {
            // A distance of -2 or less moves the value down by one. Distances of -1, 0 and 1 fall
            // through and store the target itself.
            c.V0 = ((int)c.V1 < -1) ? 1u : 0u;
            if (c.V0 != 0){
            c.V0 = mem.ReadU32(c.A1);
            c.V0 = c.V0 - 1u;
            } else {
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> (int)unchecked((uint)16));
            }
            }
            // There is exactly one word store per call, so each call moves the value by at most
            // one unit unless it snaps to the target.
            mem.WriteU32(c.A1, c.V0);
        }

        /// <summary>
        /// Per-call update for the entity in A0. It keeps the entity in S0 and branches on the
        /// state halfword at offset 44. Only states below 6 index the word table; any larger state
        /// skips straight to the register restore and return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801A5F88(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves a 24-byte frame with S0 at +16 and RA at +20, so the nested calls below can
            // reuse those registers.
            c.SP = c.SP - 24u;
            mem.WriteU32((uint)((int)c.SP + 16), c.S0);
            c.S0 = c.A0;
            // A1 and A3 hold two fixed structure bases. They are used only by the L_801AC3A4
            // handler, which sums the halfwords at A1+2 and A3+10.
            c.A1 = 2147942400u;
            c.A1 = (uint)((long)(int)c.A1 + 13272);
            mem.WriteU32((uint)((int)c.SP + 20), c.RA);
            c.V1 = mem.ReadU16((uint)((int)c.S0 + 44));
            c.A3 = 2147942400u;
            c.A3 = (uint)((long)(int)c.A3 + 12420);
            c.V0 = (c.V1 < 6) ? 1u : 0u;
            if (c.V0 == 0){
            c.V0 = c.V1 << 2;
            } else {
            c.V0 = c.V1 << 2;
            // Each table word is four bytes, so state times 4 selects the entry. The loaded word
            // is matched against the handler addresses below; any unlisted value goes to
            // Dispatcher.Call, and this method then returns at once.
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)((int)c.At + -1816));
            switch (c.V0) {
            case 2149212112u: goto L_801AC250;
            case 2149212136u: goto L_801AC274;
            case 2149212364u: goto L_801AC34C;
            case 2149212452u: goto L_801AC3A4;
            case 2149212692u: goto L_801AC494;
            case 2149212744u: goto L_801AC4C8;
            case 2149212964u: goto L_801AC5A4;
            case 2149213036u: goto L_801AC5EC;
            case 2149213052u: goto L_801AC5FC;
            case 2149213100u: goto L_801AC62C;
            case 2149213156u: goto L_801AC664;
            case 2149213212u: goto L_801AC69C;
            case 2149213268u: goto L_801AC6D4;
            case 2149213324u: goto L_801AC70C;
            case 2149213380u: goto L_801AC744;
            case 2149213436u: goto L_801AC77C;
            case 2149213492u: goto L_801AC7B4;
            case 2149213548u: goto L_801AC7EC;
            case 2149213604u: goto L_801AC824;
            case 2149213660u: goto L_801AC85C;
            case 2149213704u: goto L_801AC888;
            default: Dispatcher.Call(c, m, c.V0); return;

            }
// Initializes the entity from a fixed data block and returns without changing the state here.
L_801AC250:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 1144);
            c.RA = 2149212128u;
            BO5_InitializeEntity(c, m);
            goto break_75;
// The sub-state at offset 46 selects the action: 0 scans for a slot, 1 waits on the slot found, 2
// calls func_801AAC0C with 2, and any other value does nothing.
L_801AC274:
            c.V1 = mem.ReadU16((uint)((int)c.S0 + 46));
            c.V0 = 1u;
            if (c.V1 == c.V0){
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0){
            if (c.V1 != 0){
            goto break_75;
            }
            } else {
            c.V0 = 2u /* 0x2 */;
            if (c.V1 != c.V0){
            goto break_75;
            }
            goto L_801AC298;
            }
            // The scan covers 6016 bytes in 188-byte strides, which is 32 slots. The bound check
            // before the loop guards against an empty range.
            c.A1 = 2148007936u;
            c.A1 = (uint)((long)(int)c.A1 + -22184);
            c.V1 = (uint)((int)c.A1 + 6016);
            c.V0 = (c.A1 < c.V1) ? 1u : 0u;
            if (c.V0 == 0){
            c.A0 = 3u /* 0x3 */;
            goto break_75;
            }
            c.A0 = 3u /* 0x3 */;
            // Every slot whose halfword at 38 equals 3 overwrites the saved pointer at offset 124
            // and bumps the sub-state. With one match the sub-state becomes 1; with none it stays
            // 0 and the scan repeats on the next call.
            do {
                Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A1 + 38);
            if (c.V0 == c.A0){
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 46));
            mem.WriteU32((uint)((int)c.S0 + 124), c.A1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)((int)c.S0 + 46), (ushort)(c.V0));
            }
            c.A1 = c.A1 + 188u;
            c.V0 = (c.A1 < c.V1) ? 1u : 0u;
            } while (c.V0 != 0);
            goto break_75;
            }
            // Sub-state 1 waits until the saved slot's field at 38 is no longer 3. It then
            // advances to sub-state 2, clears a fixed word, and sets mask 0x8000 in the shared
            // flags word.
            c.A1 = mem.ReadU32((uint)((int)c.S0 + 124));
            c.V1 = mem.ReadU16(c.A1 + 38);
            c.V0 = 3u /* 0x3 */;
            if (c.V1 == c.V0){
            goto break_75;
            }
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 46));
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 21992));
            c.At = 2149056512u;
            mem.WriteU32((uint)((int)c.At + 1756), 0u /* 0x0 */);
            c.V0 = c.V0 + 1u;
            c.V1 |= 32768u;
            mem.WriteU16((uint)((int)c.S0 + 46), (ushort)(c.V0));
            c.At = 2149253120u;
            mem.WriteU32((uint)((int)c.At + 21992), c.V1);
            goto break_75;
L_801AC298:
            c.A0 = 2u /* 0x2 */;
            c.RA = 2149212356u;
            func_801AAC0C(c, m);
            goto break_75;
// Sets a fixed word to 0 and sets the word 12 bytes below the stepped word to 1; L_801AC4C8 later
// clears that word. Writes 0x2000 to the base+12020 word, followed by 2 when mask 4 of the
// base+12076 word is set. Finally writes 1 to base+12028 and advances the state.
L_801AC34C:
            c.A1 = 1u /* 0x1 */;
            c.A0 = 2147942400u;
            c.A0 = (uint)((long)(int)c.A0 + 12020);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 12076));
            c.V1 = 8192u /* 0x2000 */;
            c.At = 2147745792u;
            mem.WriteU32((uint)((int)c.At + -14152), 0u /* 0x0 */);
            c.At = 2148073472u;
            mem.WriteU32((uint)((int)c.At + 29696), c.A1);
            c.V0 &= 4u;
            if (c.V0 == 0){
            mem.WriteU32(c.A0, c.V1);
            } else {
            mem.WriteU32(c.A0, c.V1);
            c.V0 = 2u /* 0x2 */;
            mem.WriteU32(c.A0, c.V0);
            }
            c.At = 2147942400u;
            mem.WriteU32((uint)((int)c.At + 12028), c.A1);
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.V0));
            goto break_75;
// When mask 4 of the base+12076 word is set, the base+12020 word becomes 0, or 2 if mask 1 of
// another fixed word is set, and the movement below is skipped. Otherwise that word becomes 0x2000
// and the halfwords at A1+2 and A3+10 are summed into A0.
L_801AC3A4:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 12076));
            c.V1 = 2147942400u;
            c.V1 = (uint)((long)(int)c.V1 + 12020);
            c.V0 &= 4u;
            if (c.V0 == 0){
            mem.WriteU32(c.V1, 0u /* 0x0 */);
            } else {
            mem.WriteU32(c.V1, 0u /* 0x0 */);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + -13928));
            c.V0 &= 1u;
            if (c.V0 == 0){
            c.V0 = 2u /* 0x2 */;
            goto L_801AC3F0;
            }
            c.V0 = 2u /* 0x2 */;
            mem.WriteU32(c.V1, c.V0);
            goto L_801AC3F0;
            }
            c.V0 = 8192u /* 0x2000 */;
            mem.WriteU32(c.V1, c.V0);
            c.V0 = mem.ReadU16((uint)((int)c.A1 + 2));
            c.V1 = mem.ReadU16((uint)((int)c.A3 + 10));
            c.V0 = c.V0 + c.V1;
            c.A0 = c.V0;
            c.V0 = (uint)(c.V0 << (int)unchecked((uint)16));
            c.V0 = (uint)((int)c.V0 >> (int)unchecked((uint)16));
            // A sum of 289 or more sets mask 1 in the shared flags word, if it is not already set.
            c.V0 = ((int)c.V0 < 289) ? 1u : 0u;
            if (c.V0 != 0){
            c.V0 = (uint)(c.A0 << (int)unchecked((uint)16));
            } else {
            c.V0 = (uint)(c.A0 << (int)unchecked((uint)16));
            c.V1 = 2149253120u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 21992));
            c.V0 = c.V1 & 1;
            if (c.V0 != 0){
            c.V0 = (uint)(c.A0 << (int)unchecked((uint)16));
            } else {
            c.V0 = (uint)(c.A0 << (int)unchecked((uint)16));
            c.V0 = c.V1 | 1u;
            c.At = 2149253120u;
            mem.WriteU32((uint)((int)c.At + 21992), c.V0);
            c.V0 = (uint)(c.A0 << (int)unchecked((uint)16));
            }
            }
            c.A2 = (uint)((int)c.V0 >> (int)unchecked((uint)16));
            // A sum of 321 or more clears the base+12020 word and rewrites A1+2 as 320 minus the
            // A3+10 halfword, so the sum becomes exactly 320; it then advances the state. A0 still
            // keeps the unclamped sum for this call.
            c.V0 = ((int)c.A2 < 321) ? 1u : 0u;
            if (c.V0 != 0){
            c.V0 = ((int)c.A2 < 256) ? 1u : 0u;
            } else {
            c.V0 = ((int)c.A2 < 256) ? 1u : 0u;
            c.At = 2147942400u;
            mem.WriteU32((uint)((int)c.At + 12020), 0u /* 0x0 */);
            c.V0 = mem.ReadU16((uint)((int)c.A3 + 10));
            c.V1 = 320u /* 0x140 */;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16((uint)((int)c.A1 + 2), (ushort)(c.V1));
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.V0));
            c.V0 = ((int)c.A2 < 256) ? 1u : 0u;
            }
            // Sums below 256 are raised to 256, so the target passed to func_801A5F28 is at most
            // 128. For example, a sum of 300 gives a target of 84.
            if (c.V0 != 0){
            c.A0 = 256u /* 0x100 */;
            }
            c.A0 = (uint)(c.A0 << (int)unchecked((uint)16));
            c.A0 = (uint)((int)c.A0 >> (int)unchecked((uint)16));
            c.RA = 2149212684u;
            func_801A5F28(c, m);
// Every path through this handler finishes by writing 1 to the base+12028 word.
L_801AC3F0:
            c.V0 = 1u /* 0x1 */;
            goto L_801AC470;
// Eases the shared word toward 64. It advances the state once another entity sets mask 2 in the
// flags word, as L_801AC888 does. Either way, base+12020 is cleared and base+12028 is set to 1.
L_801AC494:
            c.A0 = 320u /* 0x140 */;
            c.RA = 2149212700u;
            func_801A5F28(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 2u;
            if (c.V0 == 0){
            c.V0 = 1u /* 0x1 */;
            goto L_801AC4BC;
            }
            c.V0 = 1u /* 0x1 */;
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.V0));
            goto L_801AC464;
// Eases the shared word toward 128. The entity is destroyed only on the call where the stepped
// word equals exactly 128, after a fixed word is set to 1 and the word 12 bytes below the stepped
// word is cleared if nonzero.
L_801AC4C8:
            c.A0 = 256u /* 0x100 */;
            c.RA = 2149212752u;
            func_801A5F28(c, m);
            c.V1 = 2148073472u;
            // Reads the word func_801A5F28 just stepped. With a target of 128, this equality holds
            // only after enough calls have closed the gap.
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 29708));
            c.V0 = 128u /* 0x80 */;
            if (c.V1 != c.V0){
            c.V0 = 1u /* 0x1 */;
            goto L_801AC4BC;
            }
            c.V0 = 1u /* 0x1 */;
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32((uint)((int)c.V1 + 29696));
            c.At = 2147745792u;
            mem.WriteU32((uint)((int)c.At + -14152), c.V0);
            if (c.V1 != 0){
            c.At = 2148073472u;
            mem.WriteU32((uint)((int)c.At + 29696), 0u /* 0x0 */);
            }
            c.A0 = c.S0;
            c.RA = 2149212812u;
            DestroyEntity_bo5(c, m);
L_801AC464:
            c.V0 = 1u /* 0x1 */;
L_801AC4BC:
            c.At = 2147942400u;
            mem.WriteU32((uint)((int)c.At + 12020), 0u /* 0x0 */);
L_801AC470:
            c.At = 2147942400u;
            mem.WriteU32((uint)((int)c.At + 12028), c.V0);
            }
// Shared exit for the first group of handlers; restores S0 and RA from the 24-byte frame.
break_75:
            c.RA = mem.ReadU32((uint)((int)c.SP + 20));
            c.S0 = mem.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 24u;
            return;
// Second initializer. It sets fixed halfword fields at offsets 84, 86, 90, 22 and 60, and sets the
// offset-2 field to 448 minus the halfword at S1+10. The first constant truncates to 0x8004 when
// stored as a halfword.
L_801AC5A4:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 1120);
            c.RA = 2149212980u;
            BO5_InitializeEntity(c, m);
            c.V0 = 4294934532u;
            mem.WriteU16((uint)((int)c.S0 + 84), (ushort)(c.V0));
            c.V0 = 1u /* 0x1 */;
            mem.WriteU16((uint)((int)c.S0 + 86), (ushort)(c.V0));
            c.V0 = 80u /* 0x50 */;
            mem.WriteU16((uint)((int)c.S0 + 90), (ushort)(c.V0));
            c.V0 = 544u /* 0x220 */;
            mem.WriteU16((uint)((int)c.S0 + 22), (ushort)(c.V0));
            mem.WriteU16((uint)((int)c.S0 + 60), (ushort)0u /* 0x0 */);
            c.V1 = mem.ReadU16((uint)((int)c.S1 + 10));
            c.V0 = 448u /* 0x1C0 */;
            c.V0 = c.V0 - c.V1;
            mem.WriteU16((uint)((int)c.S0 + 2), (ushort)(c.V0));
            goto break_76;
// This handler and the next wait for masks 4 and 8 of the shared flags word and advance the state
// once the mask is set. The second one also writes 2 to offset 86 on every call.
L_801AC5EC:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 4u;
            goto L_801AC604;
L_801AC5FC:
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V1 = 2u /* 0x2 */;
            mem.WriteU16((uint)((int)c.S0 + 86), (ushort)(c.V1));
            c.V0 &= 8u;
L_801AC604:
            if (c.V0 == 0){
            goto break_76;
            }
            c.V0 = mem.ReadU16((uint)((int)c.S0 + 44));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((uint)((int)c.S0 + 44), (ushort)(c.V0));
            goto break_76;
// The ten handlers from here through L_801AC824 share one shape. Each animates the entity with its
// own data block, then, once its mask (16, doubling up to 8192) is set in the flags word, calls
// func_801AAC0C with the next step number, 4 through 13.
L_801AC62C:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3108);
            c.A1 = c.S0;
            c.RA = 2149213116u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 16u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 4u /* 0x4 */;
            c.RA = 2149213148u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC664:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3144);
            c.A1 = c.S0;
            c.RA = 2149213172u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 32u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 5u /* 0x5 */;
            c.RA = 2149213204u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC69C:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3164);
            c.A1 = c.S0;
            c.RA = 2149213228u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 64u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 6u /* 0x6 */;
            c.RA = 2149213260u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC6D4:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3180);
            c.A1 = c.S0;
            c.RA = 2149213284u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 128u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 7u /* 0x7 */;
            c.RA = 2149213316u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC70C:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3188);
            c.A1 = c.S0;
            c.RA = 2149213340u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 256u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 8u /* 0x8 */;
            c.RA = 2149213372u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC744:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3204);
            c.A1 = c.S0;
            c.RA = 2149213396u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 512u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 9u /* 0x9 */;
            c.RA = 2149213428u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC77C:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3216);
            c.A1 = c.S0;
            c.RA = 2149213452u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 1024u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 10u /* 0xA */;
            c.RA = 2149213484u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC7B4:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3224);
            c.A1 = c.S0;
            c.RA = 2149213508u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 2048u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 11u /* 0xB */;
            c.RA = 2149213540u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC7EC:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3240);
            c.A1 = c.S0;
            c.RA = 2149213564u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 4096u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 12u /* 0xC */;
            c.RA = 2149213596u;
            func_801AAC0C(c, m);
            goto break_76;
L_801AC824:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3264);
            c.A1 = c.S0;
            c.RA = 2149213620u;
            BO5_AnimateEntity(c, m);
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 &= 8192u;
            if (c.V0 == 0){
            goto break_76;
            }
            c.A0 = 13u /* 0xD */;
            c.RA = 2149213652u;
            func_801AAC0C(c, m);
            goto break_76;
// Unlike the handlers above, this one waits for BO5_AnimateEntity to return zero in V0 rather than
// for a flag. It then writes 0xC000 at offset 8 and calls func_801AAC0C with 14.
L_801AC85C:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3276);
            c.A1 = c.S0;
            c.RA = 2149213676u;
            BO5_AnimateEntity(c, m);
            if (c.V0 != 0){
            c.V0 = 49152u /* 0xC000 */;
            goto break_76;
            }
            c.V0 = 49152u /* 0xC000 */;
            mem.WriteU32((uint)((int)c.S0 + 8), c.V0);
            c.A0 = 14u /* 0xE */;
            c.RA = 2149213696u;
            func_801AAC0C(c, m);
            goto break_76;
// Final handler: animates and calls func_801AA380. Once the signed halfword at offset 2 reaches
// 273, it sets mask 2 in the flags word, which L_801AC494 waits for, and destroys the entity.
L_801AC888:
            c.A0 = 2149056512u;
            c.A0 = (uint)((long)(int)c.A0 + 3284);
            c.A1 = c.S0;
            c.RA = 2149213720u;
            BO5_AnimateEntity(c, m);
            c.RA = 2149213728u;
            func_801AA380(c, m);
            c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S0 + 2));
            c.V0 = ((int)c.V0 < 273) ? 1u : 0u;
            if (c.V0 == 0){
            c.V0 = 2149253120u;
            c.V0 = mem.ReadU32((uint)((int)c.V0 + 21992));
            c.V0 |= 2u;
            c.At = 2149253120u;
            mem.WriteU32((uint)((int)c.At + 21992), c.V0);
            c.A0 = c.S0;
            c.RA = 2149213780u;
            DestroyEntity_bo5(c, m);
            }
// Shared exit for the second group of handlers; restores S1 as well as S0 and RA.
break_76:
            c.RA = mem.ReadU32((uint)((int)c.SP + 24));
            c.S1 = mem.ReadU32((uint)((int)c.SP + 20));
            c.S0 = mem.ReadU32((uint)((int)c.SP + 16));
            c.SP = c.SP + 32u;
        }

    }
}
