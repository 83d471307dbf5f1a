/*
 * Builds halfword grids in memory from random height profiles. Each routine takes the grid base in
 * A0 and works on the shared CpuContext and memory. func_8018D8C8 and func_8018DC28 each raise a
 * 15-entry stack array of column heights in 20 accepted random steps. They then turn each pair of
 * neighbouring heights into a halfword code for four rows of 14, and run a second pass that
 * rewrites neighbours of certain codes. func_8018DF0C lays out a 16-by-32 grid with a border of 3
 * and clears openings chosen by the bits in A1, and func_8018E090 places one 3 at a random spot
 * whose surrounding window is all zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_mad {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8018D8C8(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
c.SP = c.SP - 96u;
    a.WriteU32(c.SP + 84, c.S1);
c.S1 = c.A0;
    a.WriteU32(c.SP + 80, c.S0);
// S0 counts from 14 down to -1, so exactly 15 words are zeroed, walking back from SP+72 to SP+16.
c.S0 = 14u;
c.V0 = c.SP + 72;
    a.WriteU32(c.SP + 88, c.RA);
    // Store zeroes into the counter values
    do{
        Interrupts.Poll(c, m);
    a.WriteU32(c.V0, 0u);
    c.S0 = c.S0 - 1u;
    if ((int)c.S0 < 0) break;
    c.V0 = c.V0 - 4u;
    } while (true);
    c.V0 = c.V0 - 4u;
c.S0 = 0u;
    do{
        Interrupts.Poll(c, m);
    c.RA = 0x8018D900u;
            SoTN_main.rand(c, m);
// 0x2E8BA2E9, followed by the arithmetic shift by 1, divides by 11 through the high product word.
// The shifts and adds then rebuild 11*q as ((q*2+q)*4)-q, so V0 ends as rand mod 11.
c.V1 = 0x2E8B0000u;
c.V1 = c.V1 | 41705u;
            long r_0 = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)r_0; c.HI = (uint)(r_0 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
        c.A3 = c.SP + 16;
            c.A0 = c.HI;
c.A0 = (uint)((int)c.A0 >> 1);
c.A0 = c.A0 - c.V1;
c.V1 = c.A0 << 1;
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 - c.A0;
c.V0 = c.V0 - c.V1;
// For a non-negative rand result the remainder 0..10 plus 2 picks index 2..12, so entries index-1
// and index+1 stay inside the 15-word array; A0 points at the picked entry.
c.V0 = c.V0 + 2u;
c.V0 = c.V0 << 2;
c.A0 = c.V0 + c.A3;
        // Check if this tile can be one of the new correct numbers
    c.A2 = a.ReadU32(c.A0 - 4u);
c.V1 = a.ReadU32(c.A0);
c.V0 = c.A2 + 2u;
c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
// A height is raised only when it is below both neighbours plus 2; otherwise the pick is dropped
// without counting. Example: heights 0,0,0 around index 5 give 0,1,0; a second pick finds 1 (odd)
// and makes it 2; a third finds 2 < 0+2 false and is rejected.
if (c.V0 != 0u) {
c.A1 = a.ReadU32(c.A0 + 4);
c.V0 = c.A1 + 2u;
c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u) {
c.V0 = c.V1 & 1u;
            } else {
c.V0 = c.V1 & 1u;
            // Check if the index is odd so we don't shift +2 at the wrong time
            if (c.V0 != 0u) {
c.V0 = c.V1 + 1u;
            } else {
// An even height is raised only if neither neighbour is exactly one lower; the continue draws a
// new index without counting this pick.
c.V0 = c.V1 + 1u;
            // Check Previous Orthogonal Index
c.V0 = c.A2 + 1u;
            if (c.V0 == c.V1) {
c.V0 = c.A1 + 1u;
            continue;
            }
            // Check Next Orthogonal Index
c.V0 = c.A1 + 1u;
            if (c.V0 == c.V1) {
c.V0 = c.V1 + 1u;
            continue;
            }
c.V0 = c.V1 + 1u;
            }
            // Store new number
            a.WriteU32(c.A0, c.V0);
// S0 counts accepted raises only, and each adds exactly 1, so the array total grows by 20.
c.S0 = c.S0 + 1u;
c.V0 = ((int)c.S0 < 20) ? 1u : 0u;
            // Fill 20 items
            if (c.V0 == 0u) break;
c.T1 = 0u;
            }
}
    } while (true);
// Second pass over rows T1 = 0..3: each row tests the pairs (entry j, entry j+1), j = 0..13,
// against the levels 2*T1 (A2), 2*T1+1 (T2) and 2*T1+2 (A3).
c.T1 = 0u;
// A3 still holds SP+16 from the random loop, so T7 is the height array base.
c.T7 = c.A3;
c.T6 = 1u;
c.T5 = 2u;
    do{
        Interrupts.Poll(c, m);
c.T3 = 0u;
    c.T4 = c.T1 & 1u;
c.A2 = c.T1 << 1;
c.A3 = c.T5;
c.T2 = c.T6;
c.T0 = c.S1;
c.A0 = c.T7;
    do{
        Interrupts.Poll(c, m);
            // On even rows, a pair rising from 2*T1 to 2*T1+2 gives 7 and the reverse gives 4; odd
            // rows keep the default 3 here.
            if (c.T4 != 0u) {
    c.A1 = 3u;
            } else {
c.A1 = 3u;
    c.V0 = a.ReadU32(c.A0);
            if (c.V0 != c.A2) {
    c.V0 = c.A2 + 2u;
            } else {
c.V0 = c.A2 + 2u;
c.V1 = a.ReadU32(c.A0 + 4);
            if (c.V1 == c.V0) c.A1 = 7u;
            }
            if (c.T4 == 0u) {
    c.V0 = a.ReadU32(c.A0);
            if (c.V0 == c.A3) {
c.V0 = a.ReadU32(c.A0 + 4);
            if (c.V0 == c.A2) c.A1 = 4u;
            }
            }
            }
    // Later tests override earlier ones. Both heights at or above 2*T1+2 gives 0, then the pairs
    // (A2,A2+1)=16, (T2,A3)=17, (T2,A2)=13, (A3,T2)=12 and (T2,T2)=27 apply in that order.
    // Example: on row 0, heights 1,1 give 27 and 0,1 give 16.
    c.V0 = a.ReadU32(c.A0);
    c.V0 = ((int)c.V0 < (int)c.A3) ? 1u : 0u;
            if (c.V0 == 0u) {
c.V0 = a.ReadU32(c.A0 + 4);
c.V0 = ((int)c.V0 < (int)c.A3) ? 1u : 0u;
            if (c.V0 == 0u) c.A1 = 0u;
            }
    c.V0 = a.ReadU32(c.A0);
            if (c.V0 == c.A2) {
c.V1 = a.ReadU32(c.A0 + 4);
c.V0 = c.A2 + 1u;
            if (c.V1 == c.V0) c.A1 = 16u;
    c.V0 = a.ReadU32(c.A0);
            }
            if (c.V0 == c.T2) {
c.V0 = a.ReadU32(c.A0 + 4);
            // 2 Before
            if (c.V0 == c.A3) c.A1 = 17u;
            // 1 Before
            if (c.V0 == c.A2) c.A1 = 13u;
            }
    c.V0 = a.ReadU32(c.A0);
            if (c.V0 == c.A3) {
            // 1 After
c.V0 = a.ReadU32(c.A0 + 4);
            if (c.V0 == c.T2) c.A1 = 12u;
            }
    c.V1 = a.ReadU32(c.A0);
c.T3 = c.T3 + 1u;
            if (c.V1 == c.T2) {
    c.V0 = a.ReadU32(c.A0 + 4);
            if (c.V0 == c.V1) c.A1 = 27u;
            }
    // Codes go to S1 + 322 + 32*T1 + 2*j, so row T1 holds 14 halfwords starting one halfword past
    // S1 + 320 + 32*T1.
    c.V0 = c.T1 << 5;
            // Store from load index
            c.V0 = c.T0 + c.V0;
            a.WriteU16(c.V0 + 322, (ushort)c.A1);
c.T0 = c.T0 + 2u;
c.V0 = ((int)c.T3 < 14) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.A0 = c.A0 + 4u;
    } while (true);
c.A0 = c.A0 + 4u;
c.T6 = c.T6 + 2u;
c.T1 = c.T1 + 1u;
c.V0 = ((int)c.T1 < 4) ? 1u : 0u;
        // Check Next Set To Load from
        if (c.V0 == 0u) break;
c.T5 = c.T5 + 2u;
    } while (true);
c.T5 = c.T5 + 2u;
c.T1 = 0u;
// T3 = 0x80190000 - 10348 is the base of a word table in emulated memory; the word loaded for a
// code is matched against the case addresses below.
c.T3 = 0x80190000u;
        c.T3 = c.T3 - 10348u;
c.T0 = 3u;
c.T2 = c.T1 << 5;
        // Jump table stuff
    do{
        Interrupts.Poll(c, m);
c.A3 = c.S1;
c.V0 = c.A3 + c.T2;
    do{
        Interrupts.Poll(c, m);
// For each code cell, A2 is the halfword before it, A1 the one after, and A0 the one 32 bytes past
// it.
c.A2 = a.ReadU16(c.V0 + 320);
c.A1 = a.ReadU16(c.V0 + 324);
c.V1 = a.ReadU16(c.V0 + 322);
c.A0 = a.ReadU16(c.V0 + 354);
c.V1 = c.V1 - 4u;
c.V0 = (c.V1 < 14u) ? 1u : 0u;
            if (c.V0 == 0u) {
c.V0 = c.V1 << 2;
            } else {
c.V0 = c.V1 << 2;
c.V0 = c.V0 + c.T3;
c.V0 = a.ReadU32(c.V0);
    // Each case changes only neighbours that still hold the default 3 (T0), turning them into 2,
    // 5, 6, 14 or 15; the code cell itself is never rewritten.
    switch (c.V0) {
case 0x8018DB68u:
    if (c.A2 == c.T0) c.A2 = 2u;
    if (c.A0 == c.T0) c.A0 = 6u;
    break;
case 0x8018DB84u:
    if (c.A1 == c.T0) c.A1 = 2u;
    if (c.A0 == c.T0) c.A0 = 5u;
    break;
case 0x8018DBA0u:
    if (c.A2 == c.T0) c.A2 = 2u;
    break;
case 0x8018DBB0u:
    if (c.A0 == c.T0) c.A0 = 15u;
    break;
case 0x8018DBC0u:
    if (c.A1 == c.T0) c.A1 = 2u;
    break;
case 0x8018DBD0u:
    if (c.A0 == c.T0) c.A0 = 14u;
    break;
case 0x8018DBDCu:
    break;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
            }
// All three neighbours are written back whether or not a case changed them. A3 advances 2 bytes
// per cell until it reaches S1+28, giving 14 cells per row.
c.V0 = c.T2 + c.A3;
c.A3 = c.A3 + 2u;
        a.WriteU16(c.V0 + 320, (ushort)c.A2);
        a.WriteU16(c.V0 + 324, (ushort)c.A1);
        a.WriteU16(c.V0 + 354, (ushort)c.A0);
c.V0 = c.S1 + 28u;
c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) break;
c.V0 = c.A3 + c.T2;
    } while (true);
c.V0 = c.A3 + c.T2;
c.T1 = c.T1 + 1u;
c.V0 = ((int)c.T1 < 4) ? 1u : 0u;
        if (c.V0 == 0u) break;
c.T2 = c.T1 << 5;
    } while (true);
c.T2 = c.T1 << 5;
c.RA = a.ReadU32(c.SP + 88);
c.S1 = a.ReadU32(c.SP + 84);
c.S0 = a.ReadU32(c.SP + 80);
c.SP = c.SP + 96u;

return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8018DC28(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
c.SP = c.SP - 96u;
    a.WriteU32(c.SP + 84, c.S1);
c.S1 = c.A0;
    a.WriteU32(c.SP + 80, c.S0);
c.S0 = 14u;
c.V0 = c.SP + 72;
    a.WriteU32(c.SP + 88, c.RA);
    do{
        Interrupts.Poll(c, m);
    a.WriteU32(c.V0, 0u);
    c.S0 = c.S0 - 1u;
    if ((int)c.S0 < 0) break;
    c.V0 = c.V0 - 4u;
    } while (true);
    c.V0 = c.V0 - 4u;
c.S0 = 0u;
    do{
        Interrupts.Poll(c, m);
    c.RA = 0x8018DC60u;
            SoTN_main.rand(c, m);
// 0x4EC4EC4F with the shift by 2 divides by 13; ((q*2+q)*4)+q rebuilds 13*q, so V0 becomes rand
// mod 13, and plus 1 gives index 1..13.
c.V1 = 0x4EC40000u;
c.V1 = c.V1 | 60495u;
            long r_0 = (long)(int)c.V0 * (int)c.V1; c.LO = (uint)r_0; c.HI = (uint)(r_0 >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
        c.A1 = c.SP + 16;
            c.A0 = c.HI;
c.A0 = (uint)((int)c.A0 >> 2);
c.A0 = c.A0 - c.V1;
c.V1 = c.A0 << 1;
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.A0;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 + 1u;
c.V0 = c.V0 << 2;
c.A0 = c.V0 + c.A1;
        // Check if this tile can be one of the new correct numbers
    c.V0 = a.ReadU32(c.A0 - 4u);
c.V1 = a.ReadU32(c.A0);
c.V0 = c.V0 + 2u;
c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
// A pick is accepted when the height is below both neighbours plus 2; since heights stay even,
// this means it is not above either neighbour. Example: 0,0,0 around index 4 becomes 0,2,0, and a
// repeat pick fails because 2 < 0+2 is false.
if (c.V0 != 0u) {
c.V0 = a.ReadU32(c.A0 + 4);
c.V0 = c.V0 + 2u;
c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u) {
c.V0 = c.V1 + 2u;
            } else {
c.V0 = c.V1 + 2u;
            // Store new number
            a.WriteU32(c.A0, c.V0);
// Only accepted picks count, so after 20 raises the heights sum to 40.
c.S0 = c.S0 + 1u;
c.V0 = ((int)c.S0 < 20) ? 1u : 0u;
            // Fill 20 items
            if (c.V0 == 0u) break;
c.T0 = 0u;
            }
}
    } while (true);
// For row T0 = 0..3 the levels are T1=2*T0, A2=2*T0+2, T4=2*T0+4 and T3=2*T0-2. S0=(5-T0)*32
// places the rows at offsets 160, 128, 96 and 64 from S1.
c.T0 = 0u;
c.T8 = c.A1;
c.T9 = 5u;
c.T7 = 0xFFFFFFFEu;
c.T6 = 4u;
c.T5 = 2u;
    do{
        Interrupts.Poll(c, m);
c.T2 = 0u;
    c.T1 = c.T0 << 1;
c.A2 = c.T5;
c.T4 = c.T6;
c.T3 = c.T7;
c.V0 = c.T9 - c.T0;
c.S0 = c.V0 << 5;
c.A3 = c.S1;
c.A0 = c.T8;
    do{
        Interrupts.Poll(c, m);
            // A pair rising from 2*T0 to 2*T0+2 gives 11, and one falling from 2*T0+2 to 2*T0
            // gives 8. V0 is re-read so the following test sees the first height.
            c.V0 = a.ReadU32(c.A0);
            if (c.V0 != c.T1) {
c.A1 = 3u;
            } else {
c.A1 = 3u;
c.V1 = a.ReadU32(c.A0 + 4);
c.V0 = c.T1 + 2u;
            if (c.V1 == c.V0) c.A1 = 11u;
c.V0 = a.ReadU32(c.A0);
            }
            if (c.V0 != c.A2) {
c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
            } else {
c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
            c.V0 = a.ReadU32(c.A0 + 4);
            if (c.V0 == c.T1) c.A1 = 8u;
    c.V0 = a.ReadU32(c.A0);
            c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
            }
            // Check In-Range var values
            if (c.V0 == 0u) {
// The code is cleared to 0 when both heights are at or above 2*T0+2, or when either height is at
// or above 2*T0+4.
c.V0 = a.ReadU32(c.A0 + 4);
c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
            if (c.V0 == 0u) c.A1 = 0u;
            }
            // Check Smaller Elements
    c.V0 = a.ReadU32(c.A0);
c.V0 = ((int)c.V0 < (int)c.T4) ? 1u : 0u;
            if (c.V0 != 0u) {
c.V0 = a.ReadU32(c.A0 + 4);
c.V0 = ((int)c.V0 < (int)c.T4) ? 1u : 0u;
            }
            if (c.V0 == 0u) c.A1 = 0u;
// Bigger jumps count too: a first height of at most 2*T0-2 followed by exactly 2*T0+2 gives 11,
// and 2*T0+2 followed by at most 2*T0-2 gives 8. Example: row 0 maps 0,2 to 11, 2,0 to 8 and 2,2
// to 0.
c.V0 = a.ReadU32(c.A0);
    c.V0 = ((int)c.T3 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u) {
c.V0 = a.ReadU32(c.A0 + 4);
            if (c.V0 == c.A2) c.A1 = 11u;
            }
c.V0 = a.ReadU32(c.A0);
c.T2 = c.T2 + 1u;
            if (c.V0 == c.A2) {
c.V0 = a.ReadU32(c.A0 + 4);
c.V0 = ((int)c.T3 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u) c.A1 = 8u;
            }
    c.V0 = c.S0 + c.A3;
            // Store Loaded Value At RAM Destination
            a.WriteU16(c.V0 + 2, (ushort)c.A1);
            c.A3 = c.A3 + 2u;
c.V0 = ((int)c.T2 < 14) ? 1u : 0u;
            // Fill 14 items
            if (c.V0 == 0u) break;
c.A0 = c.A0 + 4u;
    } while (true);
c.A0 = c.A0 + 4u;
    c.T7 = c.T7 + 2u;
c.T6 = c.T6 + 2u;
c.T0 = c.T0 + 1u;
c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
        // Check Next Set To Load from
        if (c.V0 == 0u) break;
c.T5 = c.T5 + 2u;
    } while (true);
c.T5 = c.T5 + 2u;
// Third pass: T2 addresses the code row and T1 the row 32 bytes earlier. Code 8 turns a following
// 3 into 2 and the earlier-row 3 into 9; code 11 turns a preceding 3 into 2 and the earlier-row 3
// into 10.
c.T0 = 0u;
c.T6 = 5u;
c.T5 = 4u;
c.T3 = 3u;
c.V0 = c.T6 - c.T0;
    do{
        Interrupts.Poll(c, m);
c.T2 = c.V0 << 5;
c.V0 = c.T5 - c.T0;
c.T1 = c.V0 << 5;
c.A0 = c.S1;
c.T4 = c.A0 + 28u;
    do{
        Interrupts.Poll(c, m);
c.V0 = c.T2 + c.A0;
c.V1 = c.T1 + c.A0;
c.A3 = a.ReadU16(c.V0);
c.A2 = a.ReadU16(c.V0 + 4);
c.A1 = a.ReadU16(c.V1 + 2);
c.V1 = a.ReadU16(c.V0 + 2);
c.V0 = 8u;
            if (c.V1 == c.V0) {
c.V0 = 11u;
            if (c.A2 == c.T3) c.A2 = 2u;
            if (c.A1 == c.T3) c.A1 = 9u;
            } else {
c.V0 = 11u;
            if (c.V1 == c.V0) {
            if (c.A3 == c.T3) c.A3 = 2u;
            if (c.A1 == c.T3) c.A1 = 10u;
            }
            }
c.V0 = c.T2 + c.A0;
c.V1 = c.T1 + c.A0;
c.A0 = c.A0 + 2u;
            a.WriteU16(c.V0, (ushort)c.A3);
            a.WriteU16(c.V0 + 4, (ushort)c.A2);
c.V0 = ((int)c.A0 < (int)c.T4) ? 1u : 0u;
            // Double For-Loop
            if (c.V0 == 0u) break;
            // The earlier-row halfword is written on every pass, with the last one written after
            // the loop exits.
            a.WriteU16(c.V1 + 2, (ushort)c.A1);
    } while (true);
a.WriteU16(c.V1 + 2, (ushort)c.A1);
c.T0 = c.T0 + 1u;
c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
        if (c.V0 == 0u) break;
c.V0 = c.T6 - c.T0;
    } while (true);
c.V0 = c.T6 - c.T0;
c.RA = a.ReadU32(c.SP + 88);
c.S1 = a.ReadU32(c.SP + 84);
c.S0 = a.ReadU32(c.SP + 80);
c.SP = c.SP + 96u;

return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8018DF0C(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
c.A3 = 0u;
    do{
        Interrupts.Poll(c, m);
c.V1 = 0u;
// The unsigned range test, xor, negate and mask give T2 = 0 for rows 2..13 and 3 for the other
// rows, without a branch.
c.V0 = c.A3 - 2u;
c.V0 = (c.V0 < 12u) ? 1u : 0u;
c.V0 = c.V0 ^ 1u;
c.V0 = 0u - c.V0;
c.T2 = c.V0 & 3u;
c.T1 = c.A3 << 6;
c.T0 = c.A0;
    do{
        Interrupts.Poll(c, m);
// Columns 2..29 take the row's T2, and the two outer columns on each side are always 3. The result
// is a 2-cell border of 3 around a zero interior.
c.V0 = c.V1 - 2u;
c.V0 = (c.V0 < 28u) ? 1u : 0u;
            if (c.V0 != 0u) {
c.A2 = c.T2;
            } else {
    c.A2 = c.T2;
c.A2 = 3u;
            }
            // Store Row Of Pixels
c.V0 = c.T1 + c.T0;
            a.WriteU16(c.V0, (ushort)c.A2);
c.V1 = c.V1 + 1u;
c.V0 = ((int)c.V1 < 32) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.T0 = c.T0 + 2u;
    } while (true);
c.T0 = c.T0 + 2u;
c.A3 = c.A3 + 1u;
c.V0 = ((int)c.A3 < 16) ? 1u : 0u;
            // Next Row
            if (c.V0 == 0u) break;
c.V0 = c.A1 & 4u;
    } while (true);
c.V0 = c.A1 & 4u;
            // Bit 4 clears columns 0..1 of rows 6..9.
            if (c.V0 == 0u) {
c.V0 = c.A1 & 8u;
            } else {
c.V0 = c.A1 & 8u;
c.A3 = 6u;
    do{
        Interrupts.Poll(c, m);
c.V1 = 0u;
c.T0 = c.A3 << 6;
c.A2 = c.A0;
        // Store Zeroes
    do{
        Interrupts.Poll(c, m);
    c.V0 = c.T0 + c.A2;
            a.WriteU16(c.V0, (ushort)0);
c.V1 = c.V1 + 1u;
    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.A2 = c.A2 + 2u;
    } while (true);
c.A2 = c.A2 + 2u;
c.A3 = c.A3 + 1u;
c.V0 = ((int)c.A3 < 10) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.V0 = c.A1 & 8u;
    } while (true);
c.V0 = c.A1 & 8u;
            }
            // Bit 8 clears columns 30..31 of rows 6..9.
            if (c.V0 == 0u) {
c.V0 = c.A1 & 1u;
            } else {
c.V0 = c.A1 & 1u;
c.A3 = 6u;
    do{
        Interrupts.Poll(c, m);
c.V1 = 30u;
c.T0 = c.A3 << 6;
c.A2 = c.A0 + 60u;
        // Store Zeroes
    do{
        Interrupts.Poll(c, m);
    c.V0 = c.T0 + c.A2;
            a.WriteU16(c.V0, (ushort)0);
c.V1 = c.V1 + 1u;
c.V0 = ((int)c.V1 < 32) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.A2 = c.A2 + 2u;
    } while (true);
c.A2 = c.A2 + 2u;
c.A3 = c.A3 + 1u;
c.V0 = ((int)c.A3 < 10) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.V0 = c.A1 & 1u;
    } while (true);
c.V0 = c.A1 & 1u;
            }
            // Bit 1 clears columns 6..9 of rows 0..1. T1 adds 32 bytes (16 columns) when bit 8 is
            // clear, which moves the gap to columns 22..25. Example: A1 = 1 clears columns 22..25,
            // while A1 = 9 clears columns 6..9 plus the right-side gap.
            if (c.V0 == 0u) {
c.V0 = c.A1 & 8u;
            } else {
c.V0 = c.A1 & 8u;
c.A3 = 0u;
c.V0 = (c.V0 < 1u) ? 1u : 0u;
c.T1 = c.V0 << 5;
    do{
        Interrupts.Poll(c, m);
c.V1 = 6u;
c.T0 = c.A3 << 6;
c.A2 = c.A0 + 12u;
        // Store Zeroes
    do{
        Interrupts.Poll(c, m);
    c.V0 = c.T1 + c.A2;
c.V0 = c.T0 + c.V0;
            a.WriteU16(c.V0, (ushort)0);
c.V1 = c.V1 + 1u;
c.V0 = ((int)c.V1 < 10) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.A2 = c.A2 + 2u;
    } while (true);
c.A2 = c.A2 + 2u;
c.A3 = c.A3 + 1u;
c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
    } while (c.V0 != 0u);
            }
// Bit 2 clears the same columns in rows 14..15, using the same bit-8 choice; when bit 2 is clear
// the routine returns here.
c.V0 = c.A1 & 2u;
            if (c.V0 == 0u) {
c.V0 = c.A1 & 8u;
return;
            }
c.V0 = c.A1 & 8u;
c.A3 = 14u;
c.V0 = (c.V0 < 1u) ? 1u : 0u;
c.T0 = c.V0 << 5;
    do{
        Interrupts.Poll(c, m);
c.V1 = 6u;
c.A2 = c.A3 << 6;
c.A1 = c.A0 + 12u;
        // Store Zeroes
    do{
        Interrupts.Poll(c, m);
    c.V0 = c.T0 + c.A1;
c.V0 = c.A2 + c.V0;
            a.WriteU16(c.V0, (ushort)0);
c.V1 = c.V1 + 1u;
c.V0 = ((int)c.V1 < 10) ? 1u : 0u;
            if (c.V0 == 0u) break;
c.A1 = c.A1 + 2u;
    } while (true);
c.A1 = c.A1 + 2u;
c.A3 = c.A3 + 1u;
c.V0 = ((int)c.A3 < 16) ? 1u : 0u;
    } while (c.V0 != 0u);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8018E090(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
c.SP = c.SP - 32u;
    a.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
    a.WriteU32(c.SP + 24, c.RA);
    a.WriteU32(c.SP + 16, c.S0);
    bool occupied;
    do{
        Interrupts.Poll(c, m);
    // Randomize Index
c.RA = 0x8018E0ACu;
            SoTN_main.rand(c, m);
c.V0 = c.V0 & 15u;
// Column S0 is 8..23 and row A2 is 4..11, so the checked window stays within rows 2..13 and
// columns 7..24.
c.S0 = c.V0 + 8u;
    c.RA = 0x8018E0B8u;
            SoTN_main.rand(c, m);
c.V0 = c.V0 & 7u;
c.A2 = c.V0 + 4u;
// The window covers rows A2-2..A2+2 and columns S0-1..S0+1, 5 by 3 halfwords. Any nonzero halfword
// sets occupied, and a fresh random position is drawn.
c.A0 = 0xFFFFFFFEu;
c.V1 = 0xFFFFFFFFu;
    occupied = false;
    // Check For Adjacent Zeroes
    do{
        Interrupts.Poll(c, m);
c.V0 = c.A2 + c.A0;
c.A1 = c.V0 << 6;
c.V0 = c.S0 + c.V1;
    do{
        Interrupts.Poll(c, m);
c.V0 = c.V0 << 1;
c.V0 = c.V0 + c.S1;
c.V0 = c.A1 + c.V0;
c.V0 = a.ReadU16(c.V0);
            if (c.V0 != 0u) {
c.V1 = c.V1 + 1u;
            occupied = true;
            break;
            }
c.V1 = c.V1 + 1u;
c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            // Column Iterator
            if (c.V0 == 0u) break;
c.V0 = c.S0 + c.V1;
    } while (true);
            if (occupied) break;
c.V0 = c.S0 + c.V1;
c.A0 = c.A0 + 1u;
c.V0 = ((int)c.A0 < 3) ? 1u : 0u;
            // Line Iterator
            if (c.V0 == 0u) break;
c.V1 = 0xFFFFFFFFu;
    } while (true);
    } while (occupied);
c.V1 = 0xFFFFFFFFu;
// Store New Value In RAM
c.V0 = c.A2 << 6;
c.V1 = c.S0 << 1;
c.V1 = c.V1 + c.S1;
c.V0 = c.V0 + c.V1;
c.V1 = 3u;
a.WriteU16(c.V0, (ushort)c.V1);
c.RA = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP = c.SP + 32u;

return;
}
}
}
