/*
 * Runs one frame of a two-part entity. The main body is at the address passed in A0 and kept in
 * S1, and its partner sits 188 bytes later in the same table; the partner's handlers reach back to
 * the main body through negative offsets. The step halfword at +44 selects a handler through a
 * table of addresses. Each handler moves through sub-steps in +46, counts down the bytes at +136
 * and +137, and calls SetStep_cat, the collision helpers and Random_cat to change step. A shared
 * tail then uses ratan2, rcos and rsin on the gap between the two bodies and writes the results to
 * +144/+146 and +16/+18. A later group of handlers repeats the sequence for the entity addressed
 * by S2, using smaller constants and separate exit functions.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Expects the entity address in A0. The code keeps using S1 as that base after every
        /// helper call, so the helpers must leave S1 unchanged; all results are writes to entity
        /// memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityLargeSlime(CpuContext c, IMemory m) {
            // Every field access below goes through memBase at byte offsets from the entity
            // address, while register state lives in c.
            PSMemory memBase = (PSMemory)m;
// Reads a global word at a fixed address. Its low bits also gate timing in L18 and L31, where the
// word is tested for parity and for divisibility by 6.
c.V0 = 2147745792;
c.V0 = memBase.ReadU32(c.V0 - 13928);
// Reserves 72 bytes of stack and saves S1, RA and S0 at 60, 64 and 56; the L24 epilogue restores
// them from the same slots.
c.SP = c.SP - 72;
memBase.WriteU32((c.SP + 60), c.S1);
c.S1 = c.A0;
memBase.WriteU32((c.SP + 64), c.RA);
c.V0 = c.V0 & 7;
// Both branches store S0. Bit 0 of byte +157 is flipped only when the low three bits of the global
// word are zero, which is one value in eight.
if (c.V0 != 0) {
memBase.WriteU32((c.SP + 56), c.S0);
} else {
memBase.WriteU32((c.SP + 56), c.S0);
c.V0 = memBase.ReadU8(c.S1 + 157);
c.V0 = c.V0 ^ 1;
memBase.WriteU8(c.S1 + 157, (byte)c.V0);
}
c.V0 = memBase.ReadU8(c.S1 + 157);
// Yields 516 while +157 is nonzero and 517 when it is zero; in the else branch 517 overwrites 516
// before the store to +150.
if (c.V0 != 0) {
c.V0 = 516;
} else {
c.V0 = 516;
c.V0 = 517;
}
memBase.WriteU16(c.S1 + 150, (ushort)c.V0);
// If flag bit 0x100 of +52 is set while the step is below 7, this clears +60, plays sound 1650 and
// switches to step 7 with SetStep_cat. The step read at +44 just after this then reflects what
// SetStep_cat wrote.
c.V0 = memBase.ReadU32(c.S1 + 52);
c.V0 = c.V0 & 256;
if (c.V0 != 0) {
c.V0 = memBase.ReadU16(c.S1 + 44);
c.V0 = (c.V0 < 7) ? 1u : 0u;
if (c.V0 != 0) {
memBase.WriteU16((c.S1 + 60), (ushort)0);
c.A0 = 1650;
c.RA = 2149395388;
PlaySfxPositional_cat(c, m);
c.A0 = 7;
c.RA = 2149395396;
SetStep_cat(c, m);
}
}
// Steps 0 to 7 index a table of 4-byte handler addresses at a fixed base plus 27828; for example,
// step 3 reads offset 12. The switch maps each known address to its label. Steps 8 and above skip
// the table and go straight to the shared tail at L23.
c.V1 = memBase.ReadU16(c.S1 + 44);
c.V0 = (c.V1 < 8) ? 1u : 0u;
if (c.V0 == 0) {
c.V0 = c.V1 << 2;
} else {
c.V0 = c.V1 << 2;
c.At = 2149253120;
c.At = c.At + c.V0;
c.V0 = memBase.ReadU32(c.At + 27828);
switch (c.V0) {
case 2149395440u:
goto L0;
case 2149395480u:
goto L1;
case 2149395936u:
goto L3;
case 2149395968u:
goto L4;
case 2149396096u:
goto L5;
case 2149396272u:
goto L7;
case 2149396744u:
goto L12;
case 2149396928u:
goto L16;
case 2149399940u:
goto L25;
case 2149399976u:
goto L26;
case 2149400052u:
goto L27;
case 2149400104u:
goto L28;
case 2149400196u:
goto L30;
case 2149400840u:
goto L34;
case 2149400868u:
goto L35;
case 2149401260u:
goto L36;
case 2149401284u:
goto L37;
case 2149401392u:
goto L38;
case 2149401568u:
goto L40;
// For a table entry not listed above, the code calls that address through Dispatcher.Call and
// returns at once without running the epilogue.
default:
Dispatcher.Call(c, m, c.V0);
return;
}
// Initializes the entity from a data block, sets +148 to 32 and +140 to 0, stores the address 188
// bytes past this entity in +96, and clears +92. Execution then falls into L1 in the same call.
L0: ;
c.A0 = 2149056512;
c.A0 = c.A0 + 4788;
c.RA = 2149395456;
InitializeEntity_cat(c, m);
c.V0 = 32;
memBase.WriteU16(c.S1 + 148, (ushort)c.V0);
c.V0 = c.S1 + 188;
memBase.WriteU16(c.S1 + 140, (ushort)0);
memBase.WriteU32(c.S1 + 96, c.V0);
memBase.WriteU32(c.S1 + 92, 0);
// Calls the function pointer read from a global with arguments 4 and 8, and treats the low 16 bits
// of the result as a signed index. A result of -1 destroys this entity at L22 and skips the shared
// tail.
L1: ;
c.A0 = 4;
c.V0 = 2147745792;
c.V0 = memBase.ReadU32(c.V0 - 14408);
c.A1 = 8;
c.RA = 2149395504;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A1 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295;
if (c.A1 == c.V0) {
c.V0 = c.A1 << 1;
goto L22;
}
// The shifts and adds build index*52 in four stages (3x, 12x, 13x, then 52x) and add a fixed base;
// index 3, for example, gives offset 156.
c.V0 = c.A1 << 1;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936;
c.V1 = c.V1 + 28652;
c.A0 = c.V0 + c.V1;
// Sets up the loop registers. T4 counts elements; T6 and T5 are written unchanged; T3 and T2 fill
// two byte groups; the pairs T0/T1 and A3/A2 grow by 8 for each element.
c.T4 = 0;
c.T6 = 19;
c.T5 = 31;
c.T3 = 64;
c.T2 = 128;
c.T1 = 71;
c.T0 = 64;
c.A3 = 0;
c.A2 = 7;
// Records the index at +100 and the first element at +124 and +128, and sets bit 0x800000 in the
// +52 flags. The first block of the L23 tail runs only while +124 is nonzero.
c.V0 = memBase.ReadU32(c.S1 + 52);
c.V1 = 8388608;
memBase.WriteU32(c.S1 + 100, c.A1);
memBase.WriteU32(c.S1 + 124, c.A0);
memBase.WriteU32(c.S1 + 128, c.A0);
c.V0 = c.V0 | c.V1;
memBase.WriteU32(c.S1 + 52, c.V0);
// Fills eight elements of a linked list, reading each element's successor from its offset 0. T4
// reaches 8 on the eighth pass and the loop breaks; V1 then holds the last element written, while
// A0 has already moved on to that element's successor.
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = memBase.ReadU16(c.S1 + 48);
c.V0 = c.V0 & 16;
// With bit 16 of +48 set, offset 14 gets 516, and the bytes at 12/36 and 24/48 get A3 and A2,
// which start at 0 and 7. Otherwise offset 14 gets 360 and those bytes get T0 and T1, which start
// at 64 and 71. For example, the third element gets 16/23 in the first case or 80/87 in the
// second.
if (c.V0 == 0) {
c.V0 = 516;
} else {
c.V0 = 516;
memBase.WriteU16(c.A0 + 26, (ushort)c.T6);
memBase.WriteU16(c.A0 + 14, (ushort)c.V0);
memBase.WriteU8(c.A0 + 12, (byte)c.A3);
memBase.WriteU8(c.A0 + 24, (byte)c.A2);
memBase.WriteU8(c.A0 + 36, (byte)c.A3);
memBase.WriteU8(c.A0 + 48, (byte)c.A2);
goto L2;
}
c.V0 = 360;
memBase.WriteU16(c.A0 + 26, (ushort)c.T6);
memBase.WriteU16(c.A0 + 14, (ushort)c.V0);
memBase.WriteU8(c.A0 + 12, (byte)c.T0);
memBase.WriteU8(c.A0 + 24, (byte)c.T1);
memBase.WriteU8(c.A0 + 36, (byte)c.T0);
memBase.WriteU8(c.A0 + 48, (byte)c.T1);
L2: ;
memBase.WriteU8(c.A0 + 13, (byte)0);
memBase.WriteU8(c.A0 + 25, (byte)0);
memBase.WriteU8(c.A0 + 37, (byte)c.T5);
memBase.WriteU8(c.A0 + 49, (byte)c.T5);
c.T1 = c.T1 + 8;
c.T0 = c.T0 + 8;
c.A3 = c.A3 + 8;
memBase.WriteU8(c.A0 + 6, (byte)c.T3);
memBase.WriteU8(c.A0 + 5, (byte)c.T3);
memBase.WriteU8(c.A0 + 4, (byte)c.T3);
memBase.WriteU8(c.A0 + 18, (byte)c.T3);
memBase.WriteU8(c.A0 + 17, (byte)c.T3);
memBase.WriteU8(c.A0 + 16, (byte)c.T3);
memBase.WriteU8(c.A0 + 30, (byte)c.T2);
memBase.WriteU8(c.A0 + 29, (byte)c.T2);
memBase.WriteU8(c.A0 + 28, (byte)c.T2);
memBase.WriteU8(c.A0 + 42, (byte)c.T2);
memBase.WriteU8(c.A0 + 41, (byte)c.T2);
memBase.WriteU8(c.A0 + 40, (byte)c.T2);
// Offsets 8, 20, 32 and 44 take the entity's halfword at +2, and offsets 10, 22, 34 and 46 take
// its halfword at +6, so all four pairs start at the entity's own values.
c.V0 = memBase.ReadU16(c.S1 + 2);
memBase.WriteU16(c.A0 + 8, (ushort)c.V0);
memBase.WriteU16(c.A0 + 44, (ushort)c.V0);
memBase.WriteU16(c.A0 + 32, (ushort)c.V0);
memBase.WriteU16(c.A0 + 20, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 6);
c.T4 = c.T4 + 1;
memBase.WriteU16(c.A0 + 10, (ushort)c.V0);
memBase.WriteU16(c.A0 + 46, (ushort)c.V0);
memBase.WriteU16(c.A0 + 34, (ushort)c.V0);
memBase.WriteU16(c.A0 + 22, (ushort)c.V0);
// Offset 38 gets the entity's +36 plus 2, offset 50 gets 6 and byte 43 gets 8; the loop continues
// while the signed count in T4 is below 8.
c.V1 = memBase.ReadU16(c.S1 + 36);
c.V0 = 6;
memBase.WriteU16(c.A0 + 50, (ushort)c.V0);
c.V0 = 8;
memBase.WriteU8(c.A0 + 43, (byte)c.V0);
c.V0 = ((int)c.T4 < 8) ? 1u : 0u;
c.V1 = c.V1 + 2;
memBase.WriteU16(c.A0 + 38, (ushort)c.V1);
c.V1 = c.A0;
c.A0 = memBase.ReadU32(c.A0);
if (c.V0 == 0) {
break;
}
c.A2 = c.A2 + 8;
}
c.A2 = c.A2 + 8;
// Saves the last element in +132, then calls a fixed address with 75, this entity and the slot 188
// bytes after it. From here on, offsets from +188 upward are that partner's fields: +190 is its
// +2, +232 its step and +234 its sub-step.
c.A0 = 75;
c.A1 = c.S1;
c.A2 = c.S1 + 188;
memBase.WriteU32(c.S1 + 132, c.V1);
c.RA = 2149395884;
Dispatcher.Call(c, m, 2149309840u);
// Sets partner +148 (at +336) to 32 and partner +140 (at +328) to 0, moves partner +2 64 further
// along, and copies this entity's +48 into partner +48 (at +236). It then advances this entity's
// step.
c.V1 = memBase.ReadU16(c.S1 + 44);
c.V0 = 32;
memBase.WriteU16(c.S1 + 336, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 190);
c.A0 = memBase.ReadU16(c.S1 + 194);
c.A1 = memBase.ReadU16(c.S1 + 48);
memBase.WriteU16(c.S1 + 328, (ushort)0);
c.V1 = c.V1 + 1;
c.V0 = c.V0 + 64;
memBase.WriteU16(c.S1 + 190, (ushort)c.V0);
memBase.WriteU16(c.S1 + 194, (ushort)c.A0);
memBase.WriteU16(c.S1 + 236, (ushort)c.A1);
memBase.WriteU16(c.S1 + 44, (ushort)c.V1);
L3: ;
// Sets +156 to 1, stores bit 0 of byte +48 in +158, advances the step and falls into L4 in the
// same call.
c.V1 = memBase.ReadU16(c.S1 + 44);
c.V0 = 1;
memBase.WriteU8(c.S1 + 156, (byte)c.V0);
c.V0 = memBase.ReadU8(c.S1 + 48);
c.V1 = c.V1 + 1;
c.V0 = c.V0 & 1;
memBase.WriteU8(c.S1 + 158, (byte)c.V0);
memBase.WriteU16(c.S1 + 44, (ushort)c.V1);
L4: ;
// Does nothing while the sub-step at +46 is nonzero.
c.V0 = memBase.ReadU16(c.S1 + 46);
if (c.V0 != 0) {
goto L23;
}
// While bit 0 of the UnkCollisionFunc3_cat result is clear, +12 drops by 8192 on each call, as a
// 32-bit subtraction that wraps around.
c.A0 = 2149056512;
c.A0 = c.A0 + 10204;
c.RA = 2149396000;
UnkCollisionFunc3_cat(c, m);
c.V0 = c.V0 & 1;
if (c.V0 == 0) {
c.V0 = 3;
} else {
// With bit 0 set, the handler waits until the partner's step (+232) is 3. It then sets +136 to 80;
// clears +8, +12, +138, +156 and partner +138 (at +326); copies +158 into the sub-step; and
// advances the step.
c.V0 = 3;
c.V1 = memBase.ReadU16(c.S1 + 232);
if (c.V1 != c.V0) {
c.V0 = 80;
goto L23;
}
c.V0 = 80;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 44);
c.V1 = memBase.ReadU8(c.S1 + 158);
memBase.WriteU8(c.S1 + 156, (byte)0);
memBase.WriteU32(c.S1 + 8, 0);
memBase.WriteU32(c.S1 + 12, 0);
memBase.WriteU8(c.S1 + 138, (byte)0);
memBase.WriteU8(c.S1 + 326, (byte)0);
c.V0 = c.V0 + 1;
memBase.WriteU16(c.S1 + 46, (ushort)c.V1);
memBase.WriteU16(c.S1 + 44, (ushort)c.V0);
goto L23;
}
c.V0 = memBase.ReadU32(c.S1 + 12);
c.V0 = c.V0 - 8192;
memBase.WriteU32(c.S1 + 12, c.V0);
goto L23;
L5: ;
// Counts +136 down as a byte. At zero it clears both +140 fields and calls SetStep_cat(5), but L6
// still runs in this call.
c.V0 = memBase.ReadU8(c.S1 + 136);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = c.V0 & 255;
if (c.V0 != 0) {
c.A0 = 5;
} else {
c.A0 = 5;
memBase.WriteU16(c.S1 + 140, (ushort)0);
memBase.WriteU16(c.S1 + 328, (ushort)0);
c.RA = 2149396136;
SetStep_cat(c, m);
goto L6;
}
// On nonzero values divisible by 4, writes 6 to both +140 fields when the sub-step is 0, or -6
// when it is 1, and then flips the sub-step. Starting from 80, the value swaps at 76, 72 and so on
// down to 4.
c.V0 = memBase.ReadU8(c.S1 + 136);
c.V0 = c.V0 & 3;
if (c.V0 == 0) {
c.V0 = memBase.ReadU16(c.S1 + 46);
if (c.V0 != 0) {
c.V0 = 4294967290;
} else {
c.V0 = 4294967290;
c.V0 = 6;
}
memBase.WriteU16(c.S1 + 140, (ushort)c.V0);
memBase.WriteU16(c.S1 + 328, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 46);
c.V0 = c.V0 ^ 1;
memBase.WriteU16(c.S1 + 46, (ushort)c.V0);
}
L6: ;
// Takes partner +2 minus own +2 as a signed 16-bit gap. Below 57, +8 becomes -32768 (0xFFFF8000);
// otherwise it becomes 32768. For example, the gap of 64 set during L1 gives 32768.
// UnkCollisionFunc4_cat then maps +138 to its new value.
c.V0 = memBase.ReadU16(c.S1 + 190);
c.V1 = memBase.ReadU16(c.S1 + 2);
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = ((int)c.V0 < 57) ? 1u : 0u;
if (c.V0 != 0) {
c.V0 = 4294934528;
} else {
c.V0 = 4294934528;
c.V0 = 32768;
}
memBase.WriteU32(c.S1 + 8, c.V0);
c.A0 = memBase.ReadU8(c.S1 + 138);
c.RA = 2149396264;
UnkCollisionFunc4_cat(c, m);
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
goto L23;
L7: ;
// On sub-step 0, sets partner sub-step to 1 and +136 to 32. It then picks +137 from every other
// byte of a four-entry table, at offsets 0, 2, 4 and 6, chosen by Random_cat & 3. Sub-step 1 goes
// to L8; higher sub-steps do nothing here.
c.V1 = memBase.ReadU16(c.S1 + 46);
if (c.V1 == 0) {
c.V0 = 1;
} else {
c.V0 = 1;
if (c.V1 != c.V0) {
goto L23;
}
goto L8;
}
c.V0 = 1;
memBase.WriteU16(c.S1 + 234, (ushort)c.V0);
c.V0 = 32;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.RA = 2149396324;
Random_cat(c, m);
c.V0 = c.V0 & 3;
c.V0 = c.V0 << 1;
c.At = 2149056512;
c.At = c.At + c.V0;
c.V1 = memBase.ReadU8(c.At + 10220);
// Sets +8 to 32768 when +158 is set and to -32768 otherwise. It also sets +139 to +158 xor 1 and
// partner +139 to +158, copies +8 into partner +8 (at +196), and advances the sub-step.
c.V0 = 4294934528;
memBase.WriteU32(c.S1 + 8, c.V0);
c.V0 = memBase.ReadU8(c.S1 + 158);
c.A0 = memBase.ReadU8(c.S1 + 158);
memBase.WriteU8(c.S1 + 137, (byte)c.V1);
c.V1 = memBase.ReadU8(c.S1 + 158);
c.V0 = c.V0 ^ 1;
memBase.WriteU8(c.S1 + 139, (byte)c.V0);
if (c.A0 == 0) {
memBase.WriteU8(c.S1 + 327, (byte)c.V1);
} else {
memBase.WriteU8(c.S1 + 327, (byte)c.V1);
c.V0 = 32768;
memBase.WriteU32(c.S1 + 8, c.V0);
}
c.V0 = memBase.ReadU16(c.S1 + 46);
c.V1 = memBase.ReadU32(c.S1 + 8);
c.V0 = c.V0 + 1;
memBase.WriteU32(c.S1 + 196, c.V1);
memBase.WriteU16(c.S1 + 46, (ushort)c.V0);
goto L23;
L8: ;
// UnkCollisionFunc4_cat updates +138 while +139 is set. Each time the count in +136 reaches zero,
// it restarts at 16, partner +139 takes 1 or 0 to match +139, +137 drops by one and +139 flips.
// With +137 = n, this happens n times, 16 calls apart.
c.V0 = memBase.ReadU8(c.S1 + 139);
if (c.V0 != 0) {
c.A0 = memBase.ReadU8(c.S1 + 138);
c.RA = 2149396444;
UnkCollisionFunc4_cat(c, m);
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
}
c.V0 = memBase.ReadU8(c.S1 + 136);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = c.V0 & 255;
if (c.V0 != 0) {
c.V0 = 16;
} else {
c.V0 = 16;
c.V1 = memBase.ReadU8(c.S1 + 139);
if (c.V1 == 0) {
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
} else {
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = 1;
memBase.WriteU8(c.S1 + 327, (byte)c.V0);
goto L9;
}
memBase.WriteU8(c.S1 + 327, (byte)0);
L9: ;
c.V1 = memBase.ReadU8(c.S1 + 137);
c.V0 = memBase.ReadU8(c.S1 + 139);
c.V1 = c.V1 - 1;
c.V0 = c.V0 ^ 1;
memBase.WriteU8(c.S1 + 139, (byte)c.V0);
memBase.WriteU8(c.S1 + 137, (byte)c.V1);
}
c.V0 = memBase.ReadU8(c.S1 + 137);
if (c.V0 != 0) {
goto L23;
}
// Once +137 reaches zero, checks the low two bits of +138 and of partner +138. If both are zero,
// L11 finds +137 still zero and calls SetStep_cat(6).
c.V0 = memBase.ReadU8(c.S1 + 138);
c.V0 = c.V0 & 3;
if (c.V0 != 0) {
c.V1 = 16;
} else {
c.V1 = 16;
c.V0 = memBase.ReadU8(c.S1 + 326);
c.V0 = c.V0 & 3;
if (c.V0 == 0) {
goto L11;
}
}
// If either bit pair is nonzero, the handler sets +136 to 16 and clears +139. It sets +158 to 0 if
// the partner's bits were nonzero, or to 1 otherwise, and sets partner +139 to 1 in both cases.
c.V0 = memBase.ReadU8(c.S1 + 326);
c.V0 = c.V0 & 3;
if (c.V0 == 0) {
memBase.WriteU8(c.S1 + 136, (byte)c.V1);
} else {
memBase.WriteU8(c.S1 + 136, (byte)c.V1);
memBase.WriteU8(c.S1 + 158, (byte)0);
c.V0 = memBase.ReadU8(c.S1 + 158);
memBase.WriteU8(c.S1 + 139, (byte)0);
c.V0 = c.V0 ^ 1;
goto L10;
}
c.V0 = 1;
memBase.WriteU8(c.S1 + 158, (byte)c.V0);
c.V0 = memBase.ReadU8(c.S1 + 158);
memBase.WriteU8(c.S1 + 139, (byte)0);
L10: ;
memBase.WriteU8(c.S1 + 327, (byte)c.V0);
// Negates +8, +12, partner +8 and partner +12, then reloads +137 from a table byte. Because +137
// is no longer zero, L11 does not change the step, and movement continues in the reversed
// direction.
c.V0 = memBase.ReadU32(c.S1 + 8);
c.V1 = memBase.ReadU32(c.S1 + 12);
c.V0 = 0 - c.V0;
memBase.WriteU32(c.S1 + 8, c.V0);
c.V0 = memBase.ReadU32(c.S1 + 196);
c.V1 = 0 - c.V1;
memBase.WriteU32(c.S1 + 12, c.V1);
c.V1 = memBase.ReadU32(c.S1 + 200);
c.V0 = 0 - c.V0;
c.V1 = 0 - c.V1;
memBase.WriteU32(c.S1 + 196, c.V0);
memBase.WriteU32(c.S1 + 200, c.V1);
c.V0 = 2149056512;
c.V0 = memBase.ReadU8(c.V0 + 10228);
memBase.WriteU8(c.S1 + 137, (byte)c.V0);
L11: ;
c.V0 = memBase.ReadU8(c.S1 + 137);
if (c.V0 != 0) {
goto L23;
}
c.A0 = 6;
c.RA = 2149396736;
SetStep_cat(c, m);
goto L23;
L12: ;
// On sub-step 0, flips +158 and sets the partner's step to 4. It then splits 16 and 1 between +136
// and partner +136 (at +324): 16 here and 1 there when +158 is now 1, and the reverse when it is
// 0. The sub-step advances at L19.
c.V1 = memBase.ReadU16(c.S1 + 46);
if (c.V1 == 0) {
c.V0 = 1;
} else {
c.V0 = 1;
if (c.V1 != c.V0) {
goto L23;
}
goto L14;
}
c.V0 = memBase.ReadU8(c.S1 + 158);
c.V0 = c.V0 ^ 1;
memBase.WriteU8(c.S1 + 158, (byte)c.V0);
c.V1 = memBase.ReadU8(c.S1 + 158);
c.V0 = 4;
if (c.V1 == 0) {
memBase.WriteU16(c.S1 + 232, (ushort)c.V0);
} else {
memBase.WriteU16(c.S1 + 232, (ushort)c.V0);
c.V0 = 16;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = 1;
goto L13;
}
c.V0 = 1;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = 16;
L13: ;
memBase.WriteU8(c.S1 + 324, (byte)c.V0);
goto L19;
L14: ;
// On sub-step 1, counts +136 down. At zero it sets +156 to 1, sets +8 to 16384 if +158 is set or
// to -16384 (0xFFFFC000) otherwise, sets +12 to -262144 (0xFFFC0000), and calls SetStep_cat(3).
c.V0 = memBase.ReadU8(c.S1 + 136);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = c.V0 & 255;
if (c.V0 != 0) {
c.V0 = 1;
goto L23;
}
c.V0 = 1;
c.V1 = memBase.ReadU8(c.S1 + 158);
if (c.V1 == 0) {
memBase.WriteU8(c.S1 + 156, (byte)c.V0);
} else {
memBase.WriteU8(c.S1 + 156, (byte)c.V0);
c.V0 = 16384;
goto L15;
}
c.V0 = 4294950912;
L15: ;
memBase.WriteU32(c.S1 + 8, c.V0);
c.V0 = 4294705152;
memBase.WriteU32(c.S1 + 12, c.V0);
c.A0 = 3;
c.RA = 2149396920;
SetStep_cat(c, m);
goto L23;
L16: ;
// Dispatches on the sub-step: 0 runs L17; 1 waits for bit 0 from UnkCollisionFunc3_cat, then sets
// +8 to -4096 and advances; 2 runs L18; 3 runs L21. Any higher value goes to the tail.
c.V1 = memBase.ReadU16(c.S1 + 46);
c.V0 = 1;
if (c.V1 == c.V0) {
c.V0 = (c.V1 < 2) ? 1u : 0u;
} else {
c.V0 = (c.V1 < 2) ? 1u : 0u;
if (c.V0 != 0) {
if (c.V1 == 0) {
c.V0 = 5;
goto L17;
}
c.V0 = 5;
goto L23;
}
c.V0 = 2;
if (c.V1 == c.V0) {
c.V0 = 3;
goto L18;
}
c.V0 = 3;
if (c.V1 != c.V0) {
goto L23;
}
goto L21;
L17: ;
// Sets the partner's step to 5 and its sub-step to 0, sets bytes +159 and +161 to 1 and +160 to
// 128, then advances the sub-step.
memBase.WriteU16(c.S1 + 232, (ushort)c.V0);
c.V0 = 1;
memBase.WriteU8(c.S1 + 159, (byte)c.V0);
memBase.WriteU8(c.S1 + 161, (byte)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 46);
c.V1 = 128;
memBase.WriteU16(c.S1 + 234, (ushort)0);
memBase.WriteU8(c.S1 + 160, (byte)c.V1);
goto L20;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 10204;
c.RA = 2149397048;
UnkCollisionFunc3_cat(c, m);
c.V0 = c.V0 & 1;
if (c.V0 == 0) {
c.V1 = 4294963200;
goto L23;
}
c.V1 = 4294963200;
c.V0 = memBase.ReadU16(c.S1 + 46);
memBase.WriteU32(c.S1 + 8, c.V1);
goto L20;
L18: ;
// Writes 6 to both +140 fields on odd values of the global word and -6 on even values.
c.V0 = 2147745792;
c.V0 = memBase.ReadU32(c.V0 - 13928);
c.V0 = c.V0 & 1;
if (c.V0 != 0) {
c.V0 = 6;
} else {
c.V0 = 6;
c.V0 = 4294967290;
}
memBase.WriteU16(c.S1 + 140, (ushort)c.V0);
memBase.WriteU16(c.S1 + 328, (ushort)c.V0);
// Multiplying by 0xAAAAAAAB, keeping the high word and shifting right by 2 divides the word by 6;
// multiplying the quotient back by 6 tests for divisibility. For example, 12 gives quotient 2 and
// 12 == 12, so +148 drops by one. 13 also gives quotient 2, but 12 != 13, so nothing changes.
c.V0 = 2863267840;
c.A0 = 2147745792;
c.A0 = memBase.ReadU32(c.A0 - 13928);
c.V0 = c.V0 | 43691;
ulong _mul1 = (ulong)c.A0 * (ulong)c.V0;
c.LO = (uint)(_mul1); c.HI = (uint)(_mul1 >> 32);
c.V1 = c.HI;
c.V1 = c.V1 >> 2;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
if (c.A0 == c.V0) {
c.V0 = memBase.ReadU16(c.S1 + 148);
c.V0 = c.V0 - 1;
memBase.WriteU16(c.S1 + 148, (ushort)c.V0);
}
// Updates +138 and lowers +160 on even values of the word. The handler stays in this sub-step
// until +148, read as signed, reaches zero.
c.A0 = memBase.ReadU8(c.S1 + 138);
c.RA = 2149397184;
UnkCollisionFunc4_cat(c, m);
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
c.V0 = 2147745792;
c.V0 = memBase.ReadU32(c.V0 - 13928);
c.V0 = c.V0 & 1;
if (c.V0 == 0) {
c.V0 = memBase.ReadU8(c.S1 + 160);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S1 + 160, (byte)c.V0);
}
c.V0 = (uint)(short)memBase.ReadU16(c.S1 + 148);
if (c.V0 != 0) {
goto L23;
}
L19: ;
c.V0 = memBase.ReadU16(c.S1 + 46);
L20: ;
c.V0 = c.V0 + 1;
memBase.WriteU16(c.S1 + 46, (ushort)c.V0);
goto L23;
L21: ;
// Destroys the partner at +188; L22 then destroys this entity and jumps past the tail to the
// epilogue.
c.A0 = c.S1 + 188;
c.RA = 2149397272;
DestroyEntity_cat(c, m);
L22: ;
c.A0 = c.S1;
c.RA = 2149397280;
DestroyEntity_cat(c, m);
goto L24;
}
L23: ;
// When +124 holds a list element, takes dx as partner +2 minus own +2 and dy as partner +6 minus
// own +6, both as signed 16-bit values, and calls ratan2 with -dy and dx.
c.V0 = memBase.ReadU32(c.S1 + 124);
if (c.V0 != 0) {
c.A0 = memBase.ReadU16(c.S1 + 194);
c.V0 = memBase.ReadU16(c.S1 + 6);
c.A1 = memBase.ReadU16(c.S1 + 190);
c.A0 = c.A0 - c.V0;
c.A0 = c.A0 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.V0 = memBase.ReadU16(c.S1 + 2);
c.A0 = 0 - c.A0;
c.A1 = c.A1 - c.V0;
c.A1 = c.A1 << 16;
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 2149397352;
SoTN_main.ratan2(c, m);
// Adds 1024 to the angle and truncates it to a signed halfword. The rcos and rsin results are
// multiplied by the signed +148 and shifted right by 12, so with +148 = 32 a result of 4096 gives
// 32. They are stored in +146 and +144 before func_us_801D3468 is called with 8.
c.S0 = c.V0 + 1024;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149397372;
SoTN_main.rcos(c, m);
c.V1 = (uint)(short)memBase.ReadU16(c.S1 + 148);
long _mul2 = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)(_mul2); c.HI = (uint)(_mul2 >> 32);
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 146, (ushort)c.V0);
c.RA = 2149397404;
SoTN_main.rsin(c, m);
c.V1 = (uint)(short)memBase.ReadU16(c.S1 + 148);
long _mul3 = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)(_mul3); c.HI = (uint)(_mul3 >> 32);
c.A0 = 8;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 144, (ushort)c.V0);
c.RA = 2149397436;
func_us_801D3468(c, m);
}
// Computes a second angle from the same differences divided by 4, rounding toward zero. Negative
// values get 3 added before the arithmetic shift, so -5 becomes -1 rather than -2, while 5 becomes
// 1.
c.V0 = memBase.ReadU16(c.S1 + 190);
c.V1 = memBase.ReadU16(c.S1 + 2);
c.A0 = memBase.ReadU16(c.S1 + 194);
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 16;
c.V1 = memBase.ReadU16(c.S1 + 6);
c.A1 = (uint)((int)c.V0 >> 16);
if ((int)c.A1 >= 0) {
c.V0 = c.A0 - c.V1;
} else {
c.V0 = c.A0 - c.V1;
c.A1 = c.A1 + 3;
}
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 >= 0) {
c.A1 = (uint)((int)c.A1 >> 2);
} else {
c.A1 = (uint)((int)c.A1 >> 2);
c.V0 = c.V0 + 3;
}
c.A0 = (uint)((int)c.V0 >> 2);
c.A0 = 0 - c.A0;
c.RA = 2149397508;
SoTN_main.ratan2(c, m);
// Adds 256 to the angle. rcos times 7, shifted right by 10 on the unsigned register, goes to +16;
// for example, 4096 gives 28. rsin times 16, negated and shifted right by 12 arithmetically, goes
// to +18; for example, 4096 gives -16. Bytes +70 and +71 are then set to 20 and 14.
c.S0 = c.V0 + 256;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149397528;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
c.V1 = c.V0 << 3;
c.V1 = c.V1 - c.V0;
c.V1 = c.V1 >> 10;
memBase.WriteU16(c.S1 + 16, (ushort)c.V1);
c.RA = 2149397552;
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.V0 = 0 - c.V0;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 18, (ushort)c.V0);
c.V0 = 20;
memBase.WriteU8(c.S1 + 70, (byte)c.V0);
c.V0 = 14;
memBase.WriteU8(c.S1 + 71, (byte)c.V0);
L24: ;
c.RA = memBase.ReadU32((c.SP + 64));
c.S1 = memBase.ReadU32((c.SP + 60));
c.S0 = memBase.ReadU32((c.SP + 56));
c.SP = c.SP + 72;
return;
L25: ;
// Initializes from the same data block as L0, sets +62 to 32767, and points both +92 and +96 at
// the entity 188 bytes before this one. From here on, offsets -30, -32, -182 and -186 are that
// entity's +158, +156, +6 and +2.
c.A0 = 2149056512;
c.A0 = c.A0 + 4788;
c.RA = 2149399956;
InitializeEntity_cat(c, m);
c.V0 = 32767;
memBase.WriteU16(c.S1 + 62, (ushort)c.V0);
c.V0 = c.S1 - 188;
memBase.WriteU32(c.S1 + 92, c.V0);
memBase.WriteU32(c.S1 + 96, c.V0);
L26: ;
// Lowers +12 by 8192 on each call while bit 0 of the UnkCollisionFunc3_cat result is clear. On
// contact it clears +8, +12 and +139 and calls SetStep_cat(3).
c.A0 = 2149056512;
c.A0 = c.A0 + 10204;
c.RA = 2149399992;
UnkCollisionFunc3_cat(c, m);
c.V0 = c.V0 & 1;
if (c.V0 != 0) {
c.A0 = 3;
memBase.WriteU32(c.S1 + 8, 0);
memBase.WriteU32(c.S1 + 12, 0);
memBase.WriteU8(c.S1 + 139, (byte)0);
c.RA = 2149400024;
SetStep_cat(c, m);
goto L33;
}
c.V0 = memBase.ReadU32(c.S1 + 12);
c.V0 = c.V0 - 8192;
memBase.WriteU32(c.S1 + 12, c.V0);
goto L33;
L27: ;
// Updates +138 through UnkCollisionFunc4_cat only when both the sub-step +46 and +139 are nonzero.
c.V0 = memBase.ReadU16(c.S1 + 46);
if (c.V0 == 0) {
goto L33;
}
c.V0 = memBase.ReadU8(c.S1 + 139);
if (c.V0 == 0) {
goto L33;
}
c.A0 = memBase.ReadU8(c.S1 + 138);
c.RA = 2149400096;
UnkCollisionFunc4_cat(c, m);
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
goto L33;
L28: ;
// Counts +136 down. At zero it copies the other entity's +158 into its own, sets that entity's
// +156 to 1, sets +8 to ±16384 according to +158 and +12 to -262144, and writes 2 into its own
// step at +44 directly.
c.V0 = memBase.ReadU8(c.S1 + 136);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S1 + 136, (byte)c.V0);
c.V0 = c.V0 & 255;
if (c.V0 != 0) {
goto L33;
}
c.V0 = memBase.ReadU8(c.S1 - 30);
memBase.WriteU8(c.S1 + 158, (byte)c.V0);
c.V1 = memBase.ReadU8(c.S1 + 158);
c.V0 = 1;
if (c.V1 == 0) {
memBase.WriteU8(c.S1 - 32, (byte)c.V0);
} else {
memBase.WriteU8(c.S1 - 32, (byte)c.V0);
c.V0 = 16384;
goto L29;
}
c.V0 = 4294950912;
L29: ;
memBase.WriteU32(c.S1 + 8, c.V0);
c.V0 = 4294705152;
memBase.WriteU32(c.S1 + 12, c.V0);
c.V0 = 2;
memBase.WriteU16(c.S1 + 44, (ushort)c.V0);
goto L33;
L30: ;
// Dispatches on the sub-step: 0 clears +60 and advances; 1 waits for bit 0 from
// UnkCollisionFunc3_cat, then sets +8 to 4096 and advances; 2 runs L31; other values run only the
// tail.
c.V1 = memBase.ReadU16(c.S1 + 46);
c.V0 = 1;
if (c.V1 == c.V0) {
c.V0 = (c.V1 < 2) ? 1u : 0u;
} else {
c.V0 = (c.V1 < 2) ? 1u : 0u;
if (c.V0 != 0) {
if (c.V1 != 0) {
goto L33;
}
} else {
c.V0 = 2;
if (c.V1 != c.V0) {
goto L33;
}
goto L31;
}
c.V0 = memBase.ReadU16(c.S1 + 46);
memBase.WriteU16(c.S1 + 60, (ushort)0);
goto L32;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 10204;
c.RA = 2149400284;
UnkCollisionFunc3_cat(c, m);
c.V0 = c.V0 & 1;
if (c.V0 == 0) {
c.V1 = 4096;
goto L33;
}
c.V1 = 4096;
c.V0 = memBase.ReadU16(c.S1 + 46);
memBase.WriteU32(c.S1 + 8, c.V1);
goto L32;
L31: ;
// Uses the same divide-by-6 test as L18 to lower +148 once every six values of the global word. It
// updates +138 and advances the sub-step once the signed +148 reaches zero.
c.V0 = 2863267840;
c.A0 = 2147745792;
c.A0 = memBase.ReadU32(c.A0 - 13928);
c.V0 = c.V0 | 43691;
ulong _mul4 = (ulong)c.A0 * (ulong)c.V0;
c.LO = (uint)(_mul4); c.HI = (uint)(_mul4 >> 32);
c.V1 = c.HI;
c.V1 = c.V1 >> 2;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
if (c.A0 == c.V0) {
c.V0 = memBase.ReadU16(c.S1 + 148);
c.V0 = c.V0 - 1;
memBase.WriteU16(c.S1 + 148, (ushort)c.V0);
}
c.A0 = memBase.ReadU8(c.S1 + 138);
c.RA = 2149400384;
UnkCollisionFunc4_cat(c, m);
c.V1 = (uint)(short)memBase.ReadU16(c.S1 + 148);
if (c.V1 != 0) {
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
goto L33;
}
memBase.WriteU8(c.S1 + 138, (byte)c.V0);
c.V0 = memBase.ReadU16(c.S1 + 46);
L32: ;
c.V0 = c.V0 + 1;
memBase.WriteU16(c.S1 + 46, (ushort)c.V0);
L33: ;
// Mirrors L23 but measures from this entity toward the one 188 bytes before it. The first ratan2
// call gets dy and -dx, the second gets -dy/4 and dx/4, and 256 is subtracted from the second
// angle instead of added.
c.A0 = memBase.ReadU16(c.S1 - 182);
c.V0 = memBase.ReadU16(c.S1 + 6);
c.A1 = memBase.ReadU16(c.S1 - 186);
c.A0 = c.A0 - c.V0;
c.A0 = c.A0 << 16;
c.V0 = memBase.ReadU16(c.S1 + 2);
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = c.A1 - c.V0;
c.A1 = c.A1 << 16;
c.A1 = (uint)((int)c.A1 >> 16);
c.A1 = 0 - c.A1;
c.RA = 2149400464;
SoTN_main.ratan2(c, m);
c.S0 = c.V0 + 1024;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149400484;
SoTN_main.rcos(c, m);
c.V1 = (uint)(short)memBase.ReadU16(c.S1 + 148);
long _mul5 = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)(_mul5); c.HI = (uint)(_mul5 >> 32);
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 146, (ushort)c.V0);
c.RA = 2149400516;
SoTN_main.rsin(c, m);
c.V1 = (uint)(short)memBase.ReadU16(c.S1 + 148);
long _mul6 = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)(_mul6); c.HI = (uint)(_mul6 >> 32);
c.V0 = memBase.ReadU16(c.S1 - 186);
c.V1 = memBase.ReadU16(c.S1 + 2);
c.A0 = memBase.ReadU16(c.S1 - 182);
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 16;
c.A1 = (uint)((int)c.V0 >> 16);
c.V1 = memBase.ReadU16(c.S1 + 6);
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 144, (ushort)c.V0);
if ((int)c.A1 >= 0) {
c.V0 = c.A0 - c.V1;
} else {
c.V0 = c.A0 - c.V1;
c.A1 = c.A1 + 3;
}
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 >= 0) {
c.A1 = (uint)((int)c.A1 >> 2);
} else {
c.A1 = (uint)((int)c.A1 >> 2);
c.V0 = c.V0 + 3;
}
c.A0 = (uint)((int)c.V0 >> 2);
c.A0 = 0 - c.A0;
c.RA = 2149400612;
SoTN_main.ratan2(c, m);
c.S0 = c.V0 - 256;
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149400632;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
c.V1 = c.V0 << 3;
c.V1 = c.V1 - c.V0;
c.V1 = c.V1 >> 10;
memBase.WriteU16(c.S1 + 16, (ushort)c.V1);
c.RA = 2149400656;
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.V0 = 0 - c.V0;
c.V0 = (uint)((int)c.V0 >> 12);
memBase.WriteU16(c.S1 + 18, (ushort)c.V0);
c.V0 = 20;
memBase.WriteU8(c.S1 + 70, (byte)c.V0);
c.V0 = 14;
memBase.WriteU8(c.S1 + 71, (byte)c.V0);
// Restores RA, S1 and S0 from stack offsets 24, 20 and 16 and releases 32 bytes.
c.RA = memBase.ReadU32((c.SP + 24));
c.S1 = memBase.ReadU32((c.SP + 20));
c.S0 = memBase.ReadU32((c.SP + 16));
c.SP = c.SP + 32;
return;
L34: ;
// Repeats the L0 to L7 sequence for the entity addressed by S2, with smaller numbers: +148 starts
// at 16, the list has four elements, the call passes 77 and the partner moves 24 along +2. These
// handlers exit through func_801D4634, func_801D4644 or func_801D4470.
c.A0 = 2149056512;
c.A0 = c.A0 + 4800;
c.RA = 2149400856;
InitializeEntity_cat(c, m);
c.V0 = 16;
memBase.WriteU16(c.S2 + 148, (ushort)c.V0);
memBase.WriteU16(c.S2 + 140, (ushort)0);
L35: ;
// Gets the list index from the same function pointer, called with 4 and 4; a result of -1 hands
// off to func_801D4634. Each element gets 360 at offset 14 and 55 at offset 50, plus A2/A3 pairs
// that start at 64 and 79 and grow by 16. S0 ends as the last element and is stored in +132.
c.A0 = 4;
c.V0 = 2147745792;
c.V0 = memBase.ReadU32(c.V0 - 14408);
c.A1 = 4;
c.RA = 2149400892;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A1 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295;
if (c.A1 == c.V0) {
c.V0 = c.A1 << 1;
func_801D4634(c, m);
return;
}
c.V0 = c.A1 << 1;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936;
c.V1 = c.V1 + 28652;
c.A0 = c.V0 + c.V1;
c.T2 = 0;
c.T4 = 19;
c.T3 = 31;
c.T1 = 64;
c.T0 = 128;
c.A3 = 79;
c.A2 = 64;
c.V0 = memBase.ReadU32(c.S2 + 52);
c.V1 = 8388608;
memBase.WriteU32(c.S2 + 100, c.A1);
memBase.WriteU32(c.S2 + 124, c.A0);
memBase.WriteU32(c.S2 + 128, c.A0);
c.V0 = c.V0 | c.V1;
memBase.WriteU32(c.S2 + 52, c.V0);
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = 360;
memBase.WriteU8(c.A0 + 24, (byte)c.A3);
memBase.WriteU8(c.A0 + 48, (byte)c.A3);
c.A3 = c.A3 + 16;
memBase.WriteU16(c.A0 + 26, (ushort)c.T4);
memBase.WriteU16(c.A0 + 14, (ushort)c.V0);
memBase.WriteU8(c.A0 + 12, (byte)c.A2);
memBase.WriteU8(c.A0 + 36, (byte)c.A2);
memBase.WriteU8(c.A0 + 13, (byte)0);
memBase.WriteU8(c.A0 + 25, (byte)0);
memBase.WriteU8(c.A0 + 37, (byte)c.T3);
memBase.WriteU8(c.A0 + 49, (byte)c.T3);
memBase.WriteU8(c.A0 + 6, (byte)c.T1);
memBase.WriteU8(c.A0 + 5, (byte)c.T1);
memBase.WriteU8(c.A0 + 4, (byte)c.T1);
memBase.WriteU8(c.A0 + 18, (byte)c.T1);
memBase.WriteU8(c.A0 + 17, (byte)c.T1);
memBase.WriteU8(c.A0 + 16, (byte)c.T1);
memBase.WriteU8(c.A0 + 30, (byte)c.T0);
memBase.WriteU8(c.A0 + 29, (byte)c.T0);
memBase.WriteU8(c.A0 + 28, (byte)c.T0);
memBase.WriteU8(c.A0 + 42, (byte)c.T0);
memBase.WriteU8(c.A0 + 41, (byte)c.T0);
memBase.WriteU8(c.A0 + 40, (byte)c.T0);
c.V0 = memBase.ReadU16(c.S2 + 2);
memBase.WriteU16(c.A0 + 8, (ushort)c.V0);
memBase.WriteU16(c.A0 + 44, (ushort)c.V0);
memBase.WriteU16(c.A0 + 32, (ushort)c.V0);
memBase.WriteU16(c.A0 + 20, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S2 + 6);
c.T2 = c.T2 + 1;
memBase.WriteU16(c.A0 + 10, (ushort)c.V0);
memBase.WriteU16(c.A0 + 46, (ushort)c.V0);
memBase.WriteU16(c.A0 + 34, (ushort)c.V0);
memBase.WriteU16(c.A0 + 22, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S2 + 36);
c.S0 = c.A0;
c.V0 = c.V0 + 2;
memBase.WriteU16(c.A0 + 38, (ushort)c.V0);
c.V0 = 55;
memBase.WriteU16(c.A0 + 50, (ushort)c.V0);
c.V0 = 8;
memBase.WriteU8(c.A0 + 43, (byte)c.V0);
c.V0 = ((int)c.T2 < 4) ? 1u : 0u;
c.A0 = memBase.ReadU32(c.A0);
if (c.V0 == 0) {
break;
}
c.A2 = c.A2 + 16;
}
c.A2 = c.A2 + 16;
c.A0 = 77;
c.A1 = c.S2;
c.A2 = c.S2 + 188;
c.RA = 2149401204;
Dispatcher.Call(c, m, 2149309840u);
c.V1 = memBase.ReadU16(c.S2 + 44);
c.V0 = 16;
memBase.WriteU16(c.S2 + 336, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S2 + 190);
c.A0 = memBase.ReadU16(c.S2 + 194);
c.A1 = memBase.ReadU16(c.S2 + 48);
memBase.WriteU16(c.S2 + 328, (ushort)0);
memBase.WriteU32(c.S2 + 132, c.S0);
c.V1 = c.V1 + 1;
c.V0 = c.V0 + 24;
memBase.WriteU16(c.S2 + 190, (ushort)c.V0);
memBase.WriteU16(c.S2 + 194, (ushort)c.A0);
memBase.WriteU16(c.S2 + 236, (ushort)c.A1);
memBase.WriteU16(c.S2 + 44, (ushort)c.V1);
L36: ;
// Stores bit 0 of +48 in +158 and advances the step; unlike L3, it does not set +156.
c.V1 = memBase.ReadU16(c.S2 + 44);
c.V0 = memBase.ReadU8(c.S2 + 48);
c.V1 = c.V1 + 1;
c.V0 = c.V0 & 1;
memBase.WriteU8(c.S2 + 158, (byte)c.V0);
memBase.WriteU16(c.S2 + 44, (ushort)c.V1);
L37: ;
// Uses the same contact test as L4 with a different data block. It does not check the sub-step
// first, sets +136 to 32 on landing, and leaves +156 unchanged.
c.A0 = 2149056512;
c.A0 = c.A0 + 10232;
c.RA = 2149401300;
UnkCollisionFunc3_cat(c, m);
c.V0 = c.V0 & 1;
if (c.V0 == 0) {
c.V0 = 3;
} else {
c.V0 = 3;
c.V1 = memBase.ReadU16(c.S2 + 232);
if (c.V1 != c.V0) {
c.V0 = 32;
func_801D4644(c, m);
return;
}
c.V0 = 32;
memBase.WriteU8(c.S2 + 136, (byte)c.V0);
c.V0 = memBase.ReadU16(c.S2 + 44);
c.V1 = memBase.ReadU8(c.S2 + 158);
memBase.WriteU32(c.S2 + 8, 0);
memBase.WriteU32(c.S2 + 12, 0);
memBase.WriteU8(c.S2 + 138, (byte)0);
memBase.WriteU8(c.S2 + 326, (byte)0);
c.V0 = c.V0 + 1;
memBase.WriteU16(c.S2 + 46, (ushort)c.V1);
memBase.WriteU16(c.S2 + 44, (ushort)c.V0);
func_801D4644(c, m);
return;
}
c.V0 = memBase.ReadU32(c.S2 + 12);
c.V0 = c.V0 - 8192;
memBase.WriteU32(c.S2 + 12, c.V0);
func_801D4644(c, m);
return;
L38: ;
// Works like L5 but swaps between ±4. L39 then compares the partner gap with 25 instead of 57.
c.V0 = memBase.ReadU8(c.S2 + 136);
c.V0 = c.V0 - 1;
memBase.WriteU8(c.S2 + 136, (byte)c.V0);
c.V0 = c.V0 & 255;
if (c.V0 != 0) {
c.A0 = 5;
} else {
c.A0 = 5;
memBase.WriteU16(c.S2 + 140, (ushort)0);
memBase.WriteU16(c.S2 + 328, (ushort)0);
c.RA = 2149401432;
SetStep_cat(c, m);
goto L39;
}
c.V0 = memBase.ReadU8(c.S2 + 136);
c.V0 = c.V0 & 3;
if (c.V0 == 0) {
c.V0 = memBase.ReadU16(c.S2 + 46);
if (c.V0 != 0) {
c.V0 = 4294967292;
} else {
c.V0 = 4294967292;
c.V0 = 4;
}
memBase.WriteU16(c.S2 + 140, (ushort)c.V0);
memBase.WriteU16(c.S2 + 328, (ushort)c.V0);
c.V0 = memBase.ReadU16(c.S2 + 46);
c.V0 = c.V0 ^ 1;
memBase.WriteU16(c.S2 + 46, (ushort)c.V0);
}
L39: ;
c.V0 = memBase.ReadU16(c.S2 + 190);
c.V1 = memBase.ReadU16(c.S2 + 2);
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = ((int)c.V0 < 25) ? 1u : 0u;
if (c.V0 != 0) {
c.V0 = 4294934528;
} else {
c.V0 = 4294934528;
c.V0 = 32768;
}
memBase.WriteU32(c.S2 + 8, c.V0);
c.A0 = memBase.ReadU8(c.S2 + 138);
c.RA = 2149401560;
UnkCollisionFunc4_cat(c, m);
memBase.WriteU8(c.S2 + 138, (byte)c.V0);
func_801D4644(c, m);
return;
L40: ;
// On sub-step 0, mirrors L7 with +136 set to 16 and a separate random table. It copies +8 into
// partner +8, leaves sub-step+1 in V0, and continues at a fixed address through Dispatcher.Call.
// Sub-step 1 hands off to func_801D4470; other values hand off to func_801D4644.
c.V1 = memBase.ReadU16(c.S2 + 46);
if (c.V1 == 0) {
c.V0 = 1;
} else {
c.V0 = 1;
if (c.V1 == c.V0) {
func_801D4470(c, m);
return;
}
func_801D4644(c, m);
return;
}
c.V0 = 1;
memBase.WriteU16(c.S2 + 234, (ushort)c.V0);
c.V0 = 16;
memBase.WriteU8(c.S2 + 136, (byte)c.V0);
c.RA = 2149401620;
Random_cat(c, m);
c.V0 = c.V0 & 3;
c.V0 = c.V0 << 1;
c.At = 2149056512;
c.At = c.At + c.V0;
c.V1 = memBase.ReadU8(c.At + 10248);
c.V0 = 4294934528;
memBase.WriteU32(c.S2 + 8, c.V0);
c.V0 = memBase.ReadU8(c.S2 + 158);
c.A0 = memBase.ReadU8(c.S2 + 158);
memBase.WriteU8(c.S2 + 137, (byte)c.V1);
c.V1 = memBase.ReadU8(c.S2 + 158);
c.V0 = c.V0 ^ 1;
memBase.WriteU8(c.S2 + 139, (byte)c.V0);
if (c.A0 == 0) {
memBase.WriteU8(c.S2 + 327, (byte)c.V1);
} else {
memBase.WriteU8(c.S2 + 327, (byte)c.V1);
c.V0 = 32768;
memBase.WriteU32(c.S2 + 8, c.V0);
}
c.V0 = memBase.ReadU16(c.S2 + 46);
c.V1 = memBase.ReadU32(c.S2 + 8);
c.V0 = c.V0 + 1;
memBase.WriteU32(c.S2 + 196, c.V1);
Dispatcher.Call(c, m, 2149401704u);
            return;
        }
    }
}
