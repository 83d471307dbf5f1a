/*
 * Updates one entity per call, with its address passed in A0, and picks its behaviour from the
 * 16-bit step at offset 44 and the sub-step at offset 46. A handler address is read from a
 * six-entry table indexed by the step and matched against known addresses; an address that matches
 * none is called through the dispatcher instead. The handlers that work through S1 change timers,
 * the velocity words at 8 and 12 and the step, then all reach one shared tail that computes
 * angle-based fields from positions stored below the entity. The handlers that work through S2
 * build a four-node record chain, run their own step sequence, can destroy entities, and finish by
 * recomputing similar fields and calling func_us_801D3468.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D3D08(CpuContext c, IMemory m)
        {
PSMemory a = (PSMemory)m;
// Reserves a 32-byte frame and saves S1, RA and S0, which the L8 tail restores; S1 then holds the
// entity pointer for the S1-based handlers.
c.SP = c.SP - 32u;
a.WriteU32((c.SP + 20u), c.S1);
c.S1 = c.A0;
a.WriteU32((c.SP + 24u), c.RA);
a.WriteU32((c.SP + 16u), c.S0);
c.V0 = a.ReadU16((c.S1 + 22u));
c.V1 = a.ReadU32((c.S1 - 64u));
// Walks a null-terminated list whose head word is at S1-64, but only when the halfword at offset
// 22 is nonzero; each node gets the halfword at S1-166 with bit 15 cleared, written at node+14,
// before following the node's first word to the next node.
if ((c.V0 != 0u && c.V1 != 0u)) {
do {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = a.ReadU16((c.S1 - 166u));
c.V0 = (uint)(c.V0 & 32767u);
a.WriteU16((c.V1 + 14u), (ushort)c.V0);
c.V1 = a.ReadU32(c.V1);
} while (c.V1 != 0u);
}
c.V1 = a.ReadU16((c.S1 + 44u));
// Steps 6 and above skip every handler and go straight to the shared tail at L8.
c.V0 = ((c.V1 < 6u) ? 1u : 0u);
if (c.V0 != 0u) {
// Step times 4 indexes a table of 32-bit handler addresses; for example, step 3 reads the word 12
// bytes past the table start.
c.V0 = (uint)(c.V1 << 2);
c.At = 2149253120u;
c.At = (uint)((int)c.At + (int)c.V0);
c.V0 = a.ReadU32((c.At + 27860u));
uint b = c.V0;
// A nested comparison of the fetched address; each match jumps to its handler label.
if (b <= 2149400840u) { if (b <= 2149400052u) { if (b == 2149399940u) { goto L0; } if (b == 2149399976u) { goto L1; } if (b == 2149400052u) { goto L2; } } else { if (b == 2149400104u) { goto L3; } if (b == 2149400196u) { goto L5; } if (b == 2149400840u) { goto L9; } } } else { if (b <= 2149401284u) { if (b == 2149400868u) { goto L10; } if (b == 2149401260u) { goto L11; } if (b == 2149401284u) { goto L12; } } else { if (b == 2149401392u) { goto L13; } if (b == 2149401568u) { goto L15; } if (b == 2149401832u) { goto L18; } } }
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
return;
// Step init: initializes the entity from a table, sets offset 62 to 0x7FFF, stores the address 188
// bytes below the entity in both offset 92 and offset 96, then falls through into the L1 handler
// in the same call.
L0:
c.A0 = 2149056512u;
c.A0 = (uint)((int)c.A0 + 4788);
c.RA = 2149399956u;
InitializeEntity_cat(c, m);
c.V0 = 32767u;
a.WriteU16((c.S1 + 62u), (ushort)c.V0);
c.V0 = (uint)((int)c.S1 - 188);
a.WriteU32((c.S1 + 92u), c.V0);
a.WriteU32((c.S1 + 96u), c.V0);
L1:
c.A0 = 2149056512u;
c.A0 = (uint)((int)c.A0 + 10204);
c.RA = 2149399992u;
// Only bit 0 of the result is used; when it is set, both velocity words and byte 139 are cleared
// and the step moves to 3, and otherwise the word at 12 decreases by 8192 on each call.
UnkCollisionFunc3_cat(c, m);
c.V0 = (uint)(c.V0 & 1u);
if (c.V0 != 0u) {
c.A0 = 3u;
a.WriteU32((c.S1 + 8u), 0u);
a.WriteU32((c.S1 + 12u), 0u);
a.WriteU8((c.S1 + 139u), (byte)0u);
c.RA = 2149400024u;
SetStep_cat(c, m);
goto L8;
}
c.V0 = a.ReadU32((c.S1 + 12u));
c.V0 = (uint)((int)c.V0 - 8192);
a.WriteU32((c.S1 + 12u), c.V0);
goto L8;
// Runs the update at offset 138 only when both the sub-step at 46 and the flag byte at 139 are
// nonzero.
L2:
c.V0 = a.ReadU16((c.S1 + 46u));
if (c.V0 == 0u) {
goto L8;
}
c.V0 = a.ReadU8((c.S1 + 139u));
if (c.V0 == 0u) {
goto L8;
}
c.A0 = a.ReadU8((c.S1 + 138u));
c.RA = 2149400096u;
UnkCollisionFunc4_cat(c, m);
a.WriteU8((c.S1 + 138u), (byte)c.V0);
goto L8;
// Counts the byte at 136 down and acts only on the call where it reaches 0 after the decrement; a
// starting value of 0 wraps to 255.
L3:
c.V0 = a.ReadU8((c.S1 + 136u));
c.V0 = (uint)((int)c.V0 - 1);
a.WriteU8((c.S1 + 136u), (byte)c.V0);
c.V0 = (uint)(c.V0 & 255u);
if (c.V0 != 0u) {
goto L8;
}
// Copies the byte at S1-30 to offset 158, writes 1 to S1-32, sets the word at 8 to +16384 when the
// copied byte is nonzero and to -16384 when it is zero, sets the word at 12 to -262144, and sets
// the step to 2.
c.V0 = a.ReadU8((c.S1 - 30u));
a.WriteU8((c.S1 + 158u), (byte)c.V0);
c.V1 = a.ReadU8((c.S1 + 158u));
c.V0 = 1u;
if (c.V1 == 0u) {
a.WriteU8((c.S1 - 32u), (byte)c.V0);
} else {
a.WriteU8((c.S1 - 32u), (byte)c.V0);
c.V0 = 16384u;
goto L4;
}
c.V0 = 4294950912u;
L4:
a.WriteU32((c.S1 + 8u), c.V0);
c.V0 = 4294705152u;
a.WriteU32((c.S1 + 12u), c.V0);
c.V0 = 2u;
a.WriteU16((c.S1 + 44u), (ushort)c.V0);
goto L8;
// Dispatches on the sub-step at 46: 0 clears offset 60 and advances, 1 waits for bit 0 of the
// UnkCollisionFunc3_cat result and then sets the word at 8 to 4096 and advances, 2 goes to L6, and
// any other value falls through to the tail.
L5:
c.V1 = a.ReadU16((c.S1 + 46u));
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
} else {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 != 0u) {
goto L8;
}
} else {
c.V0 = 2u;
if (c.V1 != c.V0) {
goto L8;
}
goto L6;
}
c.V0 = a.ReadU16((c.S1 + 46u));
a.WriteU16((c.S1 + 60u), (ushort)0u);
goto L7;
}
c.A0 = 2149056512u;
c.A0 = (uint)((int)c.A0 + 10204);
c.RA = 2149400284u;
UnkCollisionFunc3_cat(c, m);
c.V0 = (uint)(c.V0 & 1u);
if (c.V0 == 0u) {
c.V1 = 4096u;
goto L8;
}
c.V1 = 4096u;
c.V0 = a.ReadU16((c.S1 + 46u));
a.WriteU32((c.S1 + 8u), c.V1);
goto L7;
// Multiplying by 0xAAAAAAAB and keeping HI>>2 gives the global word divided by 6; it is rebuilt as
// 6 times that quotient and compared, so the halfword at 148 is decremented only when the global
// is a multiple of 6 (12 gives 8>>2=2, and 2*6=12 matches; 13 gives 12, which does not).
L6:
c.V0 = 2863267840u;
c.A0 = 2147745792u;
c.A0 = a.ReadU32((c.A0 - 13928u));
c.V0 |= 43691u;
ulong e = (ulong)c.A0 * (ulong)c.V0;
c.LO = (uint)e;
c.HI = (uint)((e >> 32));
c.V1 = c.HI;
c.V1 = (uint)c.V1 >> 2;
c.V0 = (uint)(c.V1 << 1);
c.V0 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)(c.V0 << 1);
if (c.A0 == c.V0) {
c.V0 = a.ReadU16((c.S1 + 148u));
c.V0 = (uint)((int)c.V0 - 1);
a.WriteU16((c.S1 + 148u), (ushort)c.V0);
}
c.A0 = a.ReadU8((c.S1 + 138u));
c.RA = 2149400384u;
UnkCollisionFunc4_cat(c, m);
// The sub-step advances only once the signed halfword at 148 has counted down to zero.
c.V1 = (uint)(short)a.ReadU16((c.S1 + 148u));
if (c.V1 != 0u) {
a.WriteU8((c.S1 + 138u), (byte)c.V0);
goto L8;
}
a.WriteU8((c.S1 + 138u), (byte)c.V0);
c.V0 = a.ReadU16((c.S1 + 46u));
L7:
c.V0 = (uint)((int)c.V0 + 1);
a.WriteU16((c.S1 + 46u), (ushort)c.V0);
}
// Shared tail: the vertical difference (S1-182 minus offset 6) and the negated horizontal
// difference (S1-186 minus offset 2) are each truncated to signed 16 bits and passed to ratan2.
L8:
c.A0 = a.ReadU16((c.S1 - 182u));
c.V0 = a.ReadU16((c.S1 + 6u));
c.A1 = a.ReadU16((c.S1 - 186u));
c.A0 = (uint)((int)c.A0 - (int)c.V0);
c.A0 = (uint)(c.A0 << 16);
c.V0 = a.ReadU16((c.S1 + 2u));
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = (uint)((int)c.A1 - (int)c.V0);
c.A1 = (uint)(c.A1 << 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.A1 = (uint)(0 - (int)c.A1);
c.RA = 2149400464u;
SoTN_main.ratan2(c, m);
// Adds 1024 to the angle and truncates it to 16 bits. rcos and rsin of that angle, times the
// signed magnitude at 148 and shifted right by 12, give offsets 146 and 144; with a magnitude of
// 16 and a cosine of 4096, offset 146 becomes 16.
c.S0 = (uint)((int)c.V0 + 1024);
c.S0 = (uint)(c.S0 << 16);
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149400484u;
SoTN_main.rcos(c, m);
c.V1 = (uint)(short)a.ReadU16((c.S1 + 148u));
long f = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)f;
c.HI = (uint)((f >> 32));
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
a.WriteU16((c.S1 + 146u), (ushort)c.V0);
c.RA = 2149400516u;
SoTN_main.rsin(c, m);
c.V1 = (uint)(short)a.ReadU16((c.S1 + 148u));
long g = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)g;
c.HI = (uint)((g >> 32));
c.V0 = a.ReadU16((c.S1 - 186u));
c.V1 = a.ReadU16((c.S1 + 2u));
c.A0 = a.ReadU16((c.S1 - 182u));
c.V0 = (uint)((int)c.V0 - (int)c.V1);
c.V0 = (uint)(c.V0 << 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.V1 = a.ReadU16((c.S1 + 6u));
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
a.WriteU16((c.S1 + 144u), (ushort)c.V0);
// Adding 3 to a negative value before the arithmetic shift by 2 divides by 4 toward zero, so -5
// becomes -1 and not -2; both differences are quartered this way before the second ratan2.
if ((int)c.A1 >= 0) {
c.V0 = (uint)((int)c.A0 - (int)c.V1);
} else {
c.V0 = (uint)((int)c.A0 - (int)c.V1);
c.A1 = (uint)((int)c.A1 + 3);
}
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 >= 0) {
c.A1 = (uint)((int)c.A1 >> 2);
} else {
c.A1 = (uint)((int)c.A1 >> 2);
c.V0 = (uint)((int)c.V0 + 3);
}
c.A0 = (uint)((int)c.V0 >> 2);
c.A0 = (uint)(0 - (int)c.A0);
c.RA = 2149400612u;
SoTN_main.ratan2(c, m);
// Subtracts 256 from the second angle. rcos*7>>10 goes to offset 16 (4096 gives 28), and the
// negated rsin*16>>12 goes to offset 18, so a sine of 4096 gives -16.
c.S0 = (uint)((int)c.V0 - 256);
c.S0 = (uint)(c.S0 << 16);
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149400632u;
SoTN_main.rcos(c, m);
c.A0 = c.S0;
c.V1 = (uint)(c.V0 << 3);
c.V1 = (uint)((int)c.V1 - (int)c.V0);
c.V1 = c.V1 >> 10;
a.WriteU16((c.S1 + 16u), (ushort)c.V1);
c.RA = 2149400656u;
SoTN_main.rsin(c, m);
c.V0 = (uint)(c.V0 << 4);
c.V0 = (uint)(0 - (int)c.V0);
c.V0 = (uint)((int)c.V0 >> 12);
a.WriteU16((c.S1 + 18u), (ushort)c.V0);
c.V0 = 20u;
a.WriteU8((c.S1 + 70u), (byte)c.V0);
c.V0 = 14u;
a.WriteU8((c.S1 + 71u), (byte)c.V0);
c.RA = a.ReadU32((c.SP + 24u));
c.S1 = a.ReadU32((c.SP + 20u));
c.S0 = a.ReadU32((c.SP + 16u));
c.SP = (uint)((int)c.SP + 32);
return;
// The handlers from here on use S2 as the entity pointer. This one initializes the entity, sets
// the magnitude at 148 to 16 and clears offset 140, then falls into L10.
L9:
c.A0 = 2149056512u;
c.A0 = (uint)((int)c.A0 + 4800);
c.RA = 2149400856u;
InitializeEntity_cat(c, m);
c.V0 = 16u;
a.WriteU16((c.S2 + 148u), (ushort)c.V0);
a.WriteU16((c.S2 + 140u), (ushort)0u);
L10:
c.A0 = 4u;
c.V0 = 2147745792u;
c.V0 = a.ReadU32((c.V0 - 14408u));
c.A1 = 4u;
c.RA = 2149400892u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = (uint)(c.V0 << 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295u;
if (c.A1 == c.V0) {
c.V0 = (uint)(c.A1 << 1);
goto L22;
}
// Builds index*52 as ((index*3)*4+index)*4, so index 2 lands 104 bytes past the table base; the
// index is stored at 100, the node address at 124 and 128, and bit 0x800000 is set in the flag
// word at 52.
c.V0 = (uint)(c.A1 << 1);
c.V0 = (uint)((int)c.V0 + (int)c.A1);
c.V0 = (uint)(c.V0 << 2);
c.V0 = (uint)((int)c.V0 + (int)c.A1);
c.V0 = (uint)(c.V0 << 2);
c.V1 = 2148007936u;
c.V1 = (uint)((int)c.V1 + 28652);
c.A0 = (uint)((int)c.V0 + (int)c.V1);
c.T2 = 0u;
c.T4 = 19u;
c.T3 = 31u;
c.T1 = 64u;
c.T0 = 128u;
c.A3 = 79u;
c.A2 = 64u;
c.V0 = a.ReadU32((c.S2 + 52u));
c.V1 = 8388608u;
a.WriteU32((c.S2 + 100u), c.A1);
a.WriteU32((c.S2 + 124u), c.A0);
a.WriteU32((c.S2 + 128u), c.A0);
c.V0 = (uint)(c.V0 | (int)c.V1);
a.WriteU32((c.S2 + 52u), c.V0);
// Fills exactly four chained nodes, following each node's first word to the next; A2 takes the
// values 64, 80, 96 and 112 and A3 takes 79, 95, 111 and 127. The entity's offsets 2 and 6 are
// copied into four slot pairs of each node, and S0 ends up holding the fourth node.
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = 360u;
a.WriteU8((c.A0 + 24u), (byte)c.A3);
a.WriteU8((c.A0 + 48u), (byte)c.A3);
c.A3 = (uint)((int)c.A3 + 16);
a.WriteU16((c.A0 + 26u), (ushort)c.T4);
a.WriteU16((c.A0 + 14u), (ushort)c.V0);
a.WriteU8((c.A0 + 12u), (byte)c.A2);
a.WriteU8((c.A0 + 36u), (byte)c.A2);
a.WriteU8((c.A0 + 13u), (byte)0u);
a.WriteU8((c.A0 + 25u), (byte)0u);
a.WriteU8((c.A0 + 37u), (byte)c.T3);
a.WriteU8((c.A0 + 49u), (byte)c.T3);
a.WriteU8((c.A0 + 6u), (byte)c.T1);
a.WriteU8((c.A0 + 5u), (byte)c.T1);
a.WriteU8((c.A0 + 4u), (byte)c.T1);
a.WriteU8((c.A0 + 18u), (byte)c.T1);
a.WriteU8((c.A0 + 17u), (byte)c.T1);
a.WriteU8((c.A0 + 16u), (byte)c.T1);
a.WriteU8((c.A0 + 30u), (byte)c.T0);
a.WriteU8((c.A0 + 29u), (byte)c.T0);
a.WriteU8((c.A0 + 28u), (byte)c.T0);
a.WriteU8((c.A0 + 42u), (byte)c.T0);
a.WriteU8((c.A0 + 41u), (byte)c.T0);
a.WriteU8((c.A0 + 40u), (byte)c.T0);
c.V0 = a.ReadU16((c.S2 + 2u));
a.WriteU16((c.A0 + 8u), (ushort)c.V0);
a.WriteU16((c.A0 + 44u), (ushort)c.V0);
a.WriteU16((c.A0 + 32u), (ushort)c.V0);
a.WriteU16((c.A0 + 20u), (ushort)c.V0);
c.V0 = a.ReadU16((c.S2 + 6u));
c.T2 = (uint)((int)c.T2 + 1);
a.WriteU16((c.A0 + 10u), (ushort)c.V0);
a.WriteU16((c.A0 + 46u), (ushort)c.V0);
a.WriteU16((c.A0 + 34u), (ushort)c.V0);
a.WriteU16((c.A0 + 22u), (ushort)c.V0);
c.V0 = a.ReadU16((c.S2 + 36u));
c.S0 = c.A0;
c.V0 = (uint)((int)c.V0 + 2);
a.WriteU16((c.A0 + 38u), (ushort)c.V0);
c.V0 = 55u;
a.WriteU16((c.A0 + 50u), (ushort)c.V0);
c.V0 = 8u;
a.WriteU8((c.A0 + 43u), (byte)c.V0);
c.V0 = (uint)((int)c.T2 < 4 ? 1 : 0);
c.A0 = a.ReadU32(c.A0);
if (c.V0 == 0u) {
break;
}
c.A2 = (uint)((int)c.A2 + 16);
}
c.A2 = (uint)((int)c.A2 + 16);
c.A0 = 77u;
c.A1 = c.S2;
c.A2 = (uint)((int)c.S2 + 188);
c.RA = 2149401204u;
// Calls a fixed address with 77, this entity and the entity 188 bytes above it. Afterwards it
// stores the last node at 132, adds 24 to offset 190, copies offset 48 to 236 and advances the
// step.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149309840u);
c.V1 = a.ReadU16((c.S2 + 44u));
c.V0 = 16u;
a.WriteU16((c.S2 + 336u), (ushort)c.V0);
c.V0 = a.ReadU16((c.S2 + 190u));
c.A0 = a.ReadU16((c.S2 + 194u));
c.A1 = a.ReadU16((c.S2 + 48u));
a.WriteU16((c.S2 + 328u), (ushort)0u);
a.WriteU32((c.S2 + 132u), c.S0);
c.V1 = (uint)((int)c.V1 + 1);
c.V0 = (uint)((int)c.V0 + 24);
a.WriteU16((c.S2 + 190u), (ushort)c.V0);
a.WriteU16((c.S2 + 194u), (ushort)c.A0);
a.WriteU16((c.S2 + 236u), (ushort)c.A1);
a.WriteU16((c.S2 + 44u), (ushort)c.V1);
// Advances the step again and stores bit 0 of byte 48 at 158, then falls into L12 in the same
// call.
L11:
c.V1 = a.ReadU16((c.S2 + 44u));
c.V0 = a.ReadU8((c.S2 + 48u));
c.V1 = (uint)((int)c.V1 + 1);
c.V0 = (uint)(c.V0 & 1u);
a.WriteU8((c.S2 + 158u), (byte)c.V0);
a.WriteU16((c.S2 + 44u), (ushort)c.V1);
L12:
c.A0 = 2149056512u;
c.A0 = (uint)((int)c.A0 + 10232);
c.RA = 2149401300u;
UnkCollisionFunc3_cat(c, m);
c.V0 = (uint)(c.V0 & 1u);
// Without bit 0 of the collision result, the word at 12 decreases by 8192. With it set, the
// handler waits until the halfword at 232 equals 3, then sets the timer at 136 to 32, clears the
// velocities and bytes 138 and 326, copies byte 158 into the sub-step and advances the step.
if (c.V0 == 0u) {
c.V0 = 3u;
} else {
c.V0 = 3u;
c.V1 = a.ReadU16((c.S2 + 232u));
if (c.V1 != c.V0) {
c.V0 = 32u;
goto L23;
}
c.V0 = 32u;
a.WriteU8((c.S2 + 136u), (byte)c.V0);
c.V0 = a.ReadU16((c.S2 + 44u));
c.V1 = a.ReadU8((c.S2 + 158u));
a.WriteU32((c.S2 + 8u), 0u);
a.WriteU32((c.S2 + 12u), 0u);
a.WriteU8((c.S2 + 138u), (byte)0u);
a.WriteU8((c.S2 + 326u), (byte)0u);
c.V0 = (uint)((int)c.V0 + 1);
a.WriteU16((c.S2 + 46u), (ushort)c.V1);
a.WriteU16((c.S2 + 44u), (ushort)c.V0);
goto L23;
}
c.V0 = a.ReadU32((c.S2 + 12u));
c.V0 = (uint)((int)c.V0 - 8192);
a.WriteU32((c.S2 + 12u), c.V0);
goto L23;
// Counts the byte at 136 down, and the step becomes 5 once it reaches 0. On other calls, whenever
// the remaining count is a multiple of 4, offsets 140 and 328 get -4 or +4 depending on the
// sub-step, and the sub-step's bit 0 flips, so the sign alternates every four calls.
L13:
c.V0 = a.ReadU8((c.S2 + 136u));
c.V0 = (uint)((int)c.V0 - 1);
a.WriteU8((c.S2 + 136u), (byte)c.V0);
c.V0 = (uint)(c.V0 & 255u);
if (c.V0 != 0u) {
c.A0 = 5u;
} else {
c.A0 = 5u;
a.WriteU16((c.S2 + 140u), (ushort)0u);
a.WriteU16((c.S2 + 328u), (ushort)0u);
c.RA = 2149401432u;
SetStep_cat(c, m);
goto L14;
}
c.V0 = a.ReadU8((c.S2 + 136u));
c.V0 = (uint)(c.V0 & 3u);
if (c.V0 == 0u) {
c.V0 = a.ReadU16((c.S2 + 46u));
if (c.V0 != 0u) {
c.V0 = 4294967292u;
} else {
c.V0 = 4294967292u;
c.V0 = 4u;
}
a.WriteU16((c.S2 + 140u), (ushort)c.V0);
a.WriteU16((c.S2 + 328u), (ushort)c.V0);
c.V0 = a.ReadU16((c.S2 + 46u));
c.V0 = (uint)(c.V0 ^ 1u);
a.WriteU16((c.S2 + 46u), (ushort)c.V0);
}
L14:
c.V0 = a.ReadU16((c.S2 + 190u));
c.V1 = a.ReadU16((c.S2 + 2u));
c.V0 = (uint)((int)c.V0 - (int)c.V1);
c.V0 = (uint)(c.V0 << 16);
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (((int)c.V0 < 25) ? 1u : 0u);
if (c.V0 != 0u) {
c.V0 = 4294934528u;
} else {
c.V0 = 4294934528u;
c.V0 = 32768u;
}
a.WriteU32((c.S2 + 8u), c.V0);
c.A0 = a.ReadU8((c.S2 + 138u));
c.RA = 2149401560u;
UnkCollisionFunc4_cat(c, m);
a.WriteU8((c.S2 + 138u), (byte)c.V0);
goto L23;
// Sub-step 0: sets offset 234 to 1 and the timer at 136 to 16, then takes Random_cat&3 times 2 as
// an index into a byte table and stores the byte read at 137. It sets direction from byte 158,
// with the word at 8 being +32768 when that byte is nonzero and -32768 otherwise, copies that word
// to 196 and advances the sub-step.
L15:
c.V1 = a.ReadU16((c.S2 + 46u));
if (c.V1 == 0u) {
c.V0 = 1u;
} else {
c.V0 = 1u;
if (c.V1 != c.V0) {
goto L23;
}
goto L16;
}
c.V0 = 1u;
a.WriteU16((c.S2 + 234u), (ushort)c.V0);
c.V0 = 16u;
a.WriteU8((c.S2 + 136u), (byte)c.V0);
c.RA = 2149401620u;
Random_cat(c, m);
c.V0 = (uint)(c.V0 & 3u);
c.V0 = (uint)(c.V0 << 1);
c.At = 2149056512u;
c.At = (uint)((int)c.At + (int)c.V0);
c.V1 = a.ReadU8((c.At + 10248u));
c.V0 = 4294934528u;
a.WriteU32((c.S2 + 8u), c.V0);
c.V0 = a.ReadU8((c.S2 + 158u));
c.A0 = a.ReadU8((c.S2 + 158u));
a.WriteU8((c.S2 + 137u), (byte)c.V1);
c.V1 = a.ReadU8((c.S2 + 158u));
c.V0 = (uint)(c.V0 ^ 1u);
a.WriteU8((c.S2 + 139u), (byte)c.V0);
if (c.A0 == 0u) {
a.WriteU8((c.S2 + 327u), (byte)c.V1);
} else {
a.WriteU8((c.S2 + 327u), (byte)c.V1);
c.V0 = 32768u;
a.WriteU32((c.S2 + 8u), c.V0);
}
c.V0 = a.ReadU16((c.S2 + 46u));
c.V1 = a.ReadU32((c.S2 + 8u));
c.V0 = (uint)((int)c.V0 + 1);
a.WriteU32((c.S2 + 196u), c.V1);
a.WriteU16((c.S2 + 46u), (ushort)c.V0);
goto L23;
// Every 16 calls the timer reloads, offset 327 records the current value of flag 139, that flag
// toggles, and the count at 137 drops by 1.
L16:
c.V0 = a.ReadU8((c.S2 + 139u));
if (c.V0 != 0u) {
c.A0 = a.ReadU8((c.S2 + 138u));
c.RA = 2149401740u;
UnkCollisionFunc4_cat(c, m);
a.WriteU8((c.S2 + 138u), (byte)c.V0);
}
c.V0 = a.ReadU8((c.S2 + 136u));
c.V0 = (uint)((int)c.V0 - 1);
a.WriteU8((c.S2 + 136u), (byte)c.V0);
c.V0 = (uint)(c.V0 & 255u);
if (c.V0 != 0u) {
c.V0 = 16u;
goto L23;
}
c.V0 = 16u;
c.V1 = a.ReadU8((c.S2 + 139u));
if (c.V1 == 0u) {
a.WriteU8((c.S2 + 136u), (byte)c.V0);
} else {
a.WriteU8((c.S2 + 136u), (byte)c.V0);
c.V0 = 1u;
a.WriteU8((c.S2 + 327u), (byte)c.V0);
goto L17;
}
a.WriteU8((c.S2 + 327u), (byte)0u);
L17:
c.V1 = a.ReadU8((c.S2 + 137u));
c.V0 = a.ReadU8((c.S2 + 139u));
c.V1 = (uint)((int)c.V1 - 1);
c.V0 = (uint)(c.V0 ^ 1u);
a.WriteU8((c.S2 + 139u), (byte)c.V0);
a.WriteU8((c.S2 + 137u), (byte)c.V1);
goto L23;
// Sub-step dispatch: 0 goes to L19, 1 to the countdown block below it, 2 to L21, and any other
// value goes to L23.
L18:
c.V1 = a.ReadU16((c.S2 + 46u));
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
} else {
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 == 0u) {
c.V0 = 4u;
goto L19;
}
c.V0 = 4u;
goto L23;
}
c.V0 = 2u;
if (c.V1 != c.V0) {
goto L23;
}
goto L21;
// Sets offset 232 to 4 and quarters both velocity words toward zero; a word of -32768 at 8 becomes
// -8192. Both are negated when byte 158 is nonzero, then the byte at 160 is set to 128.
L19:
c.V1 = a.ReadU32((c.S2 + 8u));
a.WriteU16((c.S2 + 232u), (ushort)c.V0);
if ((int)c.V1 >= 0) {
a.WriteU16((c.S2 + 234u), (ushort)0u);
} else {
a.WriteU16((c.S2 + 234u), (ushort)0u);
c.V1 = (uint)((int)c.V1 + 3);
}
c.A0 = a.ReadU32((c.S2 + 12u));
c.V0 = (uint)((int)c.V1 >> 2);
if ((int)c.A0 >= 0) {
a.WriteU32((c.S2 + 8u), c.V0);
} else {
a.WriteU32((c.S2 + 8u), c.V0);
c.A0 = (uint)((int)c.A0 + 3);
}
c.V1 = a.ReadU8((c.S2 + 158u));
c.V0 = (uint)((int)c.A0 >> 2);
if (c.V1 == 0u) {
a.WriteU32((c.S2 + 12u), c.V0);
} else {
a.WriteU32((c.S2 + 12u), c.V0);
c.V0 = a.ReadU32((c.S2 + 8u));
c.V1 = a.ReadU32((c.S2 + 12u));
c.V0 = (uint)(0 - (int)c.V0);
c.V1 = (uint)(0 - (int)c.V1);
a.WriteU32((c.S2 + 8u), c.V0);
a.WriteU32((c.S2 + 12u), c.V1);
}
c.V0 = 1u;
a.WriteU8((c.S2 + 159u), (byte)c.V0);
c.V0 = a.ReadU16((c.S2 + 46u));
c.V1 = 128u;
a.WriteU8((c.S2 + 161u), (byte)0u);
a.WriteU8((c.S2 + 160u), (byte)c.V1);
goto L20;
}
// Offsets 140 and 328 become 3 on odd values of the global word and -3 on even ones; as in L6, the
// magnitude at 148 drops only when the global is a multiple of 6, and the sub-step advances once
// it reaches zero.
c.V0 = 2147745792u;
c.V0 = a.ReadU32((c.V0 - 13928u));
c.V0 = (uint)(c.V0 & 1u);
if (c.V0 != 0u) {
c.V0 = 3u;
} else {
c.V0 = 3u;
c.V0 = 4294967293u;
}
a.WriteU16((c.S2 + 140u), (ushort)c.V0);
a.WriteU16((c.S2 + 328u), (ushort)c.V0);
c.V0 = 2863267840u;
c.A0 = 2147745792u;
c.A0 = a.ReadU32((c.A0 - 13928u));
c.V0 |= 43691u;
ulong h = (ulong)c.A0 * (ulong)c.V0;
c.LO = (uint)h;
c.HI = (uint)((h >> 32));
c.V1 = c.HI;
c.V1 = (uint)c.V1 >> 2;
c.V0 = (uint)(c.V1 << 1);
c.V0 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)(c.V0 << 1);
if (c.A0 == c.V0) {
c.V0 = a.ReadU16((c.S2 + 148u));
c.V0 = (uint)((int)c.V0 - 1);
a.WriteU16((c.S2 + 148u), (ushort)c.V0);
}
c.A0 = a.ReadU8((c.S2 + 138u));
c.RA = 2149402112u;
UnkCollisionFunc4_cat(c, m);
a.WriteU8((c.S2 + 138u), (byte)c.V0);
c.V0 = a.ReadU8((c.S2 + 160u));
c.V1 = (uint)(short)a.ReadU16((c.S2 + 148u));
c.V0 = (uint)((int)c.V0 - 1);
if (c.V1 != 0u) {
a.WriteU8((c.S2 + 160u), (byte)c.V0);
goto L23;
}
a.WriteU8((c.S2 + 160u), (byte)c.V0);
c.V0 = a.ReadU16((c.S2 + 46u));
L20:
c.V0 = (uint)((int)c.V0 + 1);
a.WriteU16((c.S2 + 46u), (ushort)c.V0);
goto L23;
// Destroys the entity 188 bytes above this one, then falls into L22, which destroys this entity
// and skips the L23 update.
L21:
c.A0 = (uint)((int)c.S2 + 188);
c.RA = 2149402164u;
DestroyEntity_cat(c, m);
L22:
c.A0 = c.S2;
c.RA = 2149402172u;
DestroyEntity_cat(c, m);
goto L24;
// Runs only while the node pointer at 124 is nonzero. It mirrors the S1 tail using offsets 194 and
// 190, uses angle+256 scaled by 5/1024 for offsets 16 and 18 (a cosine of 4096 gives 20), and sets
// bytes 70 and 71 to 8.
L23:
c.V0 = a.ReadU32((c.S2 + 124u));
if (c.V0 != 0u) {
c.A0 = a.ReadU16((c.S2 + 194u));
c.V0 = a.ReadU16((c.S2 + 6u));
c.A1 = a.ReadU16((c.S2 + 190u));
c.A0 = (uint)((int)c.A0 - (int)c.V0);
c.A0 = (uint)(c.A0 << 16);
c.A0 = (uint)((int)c.A0 >> 16);
c.V0 = a.ReadU16((c.S2 + 2u));
c.A0 = (uint)(0 - (int)c.A0);
c.A1 = (uint)((int)c.A1 - (int)c.V0);
c.A1 = (uint)(c.A1 << 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 2149402244u;
SoTN_main.ratan2(c, m);
c.S1 = c.V0;
c.S0 = (uint)((int)c.S1 + 1024);
c.S0 = (uint)(c.S0 << 16);
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.RA = 2149402268u;
SoTN_main.rcos(c, m);
c.V1 = (uint)(short)a.ReadU16((c.S2 + 148u));
long i = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)i;
c.HI = (uint)((i >> 32));
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
a.WriteU16((c.S2 + 146u), (ushort)c.V0);
c.RA = 2149402300u;
SoTN_main.rsin(c, m);
c.V1 = (uint)(short)a.ReadU16((c.S2 + 148u));
long k = (long)(int)c.V0 * (long)(int)c.V1;
c.LO = (uint)k;
c.HI = (uint)((k >> 32));
c.S1 = (uint)((int)c.S1 + 256);
c.S1 = (uint)(c.S1 << 16);
c.S1 = (uint)((int)c.S1 >> 16);
c.A0 = c.S1;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
a.WriteU16((c.S2 + 144u), (ushort)c.V0);
c.RA = 2149402344u;
SoTN_main.rcos(c, m);
c.A0 = c.S1;
c.V1 = (uint)(c.V0 << 2);
c.V1 = (uint)((int)c.V1 + (int)c.V0);
c.V1 = c.V1 >> 10;
a.WriteU16((c.S2 + 16u), (ushort)c.V1);
c.RA = 2149402368u;
SoTN_main.rsin(c, m);
c.A0 = 4u;
c.V0 = (uint)(0 - (int)c.V0);
c.V1 = (uint)(c.V0 << 2);
c.V1 = (uint)((int)c.V1 + (int)c.V0);
c.V1 = c.V1 >> 10;
c.V0 = 8u;
a.WriteU16((c.S2 + 18u), (ushort)c.V1);
a.WriteU8((c.S2 + 70u), (byte)c.V0);
a.WriteU8((c.S2 + 71u), (byte)c.V0);
c.RA = 2149402408u;
func_us_801D3468(c, m);
}
// Restores RA, S2, S1 and S0 from 56 to 68 bytes above SP, and releases 72 bytes.
L24:
c.RA = a.ReadU32((c.SP + 68u));
c.S2 = a.ReadU32((c.SP + 64u));
c.S1 = a.ReadU32((c.SP + 60u));
c.S0 = a.ReadU32((c.SP + 56u));
c.SP = (uint)((int)c.SP + 72);

        }
    }
}
