/*
 * Recursively splits a 13-word, four-vertex primitive into a 2×2 grid of smaller primitives and
 * writes them into a linked chain of output primitives. Each level builds 3×3 grids of colour,
 * position and texture-coordinate values in a caller-supplied scratch buffer. It fills the five
 * new grid points by rounded averaging of the four corners. It then builds each quarter from four
 * grid indices read from a fixed table. At depth 1 each quarter is copied into the next chain
 * entry; otherwise it is split again with depth minus one, using scratch space past this level's
 * own. The return value is the next unused chain entry, or 0 when the chain is empty or runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rno3
{

    [MethodImpl (MethodImplOptions.NoInlining)]
public static void RNO3_UnkRecursivePrimFunc2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var mem = (PSMemory)m;
	// Opens a 0x40-byte frame. S0–S7, FP and RA are saved at 0x18..0x3C, and 0x10 holds the depth
	// across the recursive call.
	ADDIU(ref c.SP    , c.SP, -0x40);
	SW        (mem, c.S5, 0x2C + c.SP);
	// Arguments are A0 = source primitive, A1 = depth, A2 = current chain entry and A3 = scratch
	// buffer. They are moved out of the argument registers because the body reuses those.
	MOVE(ref c.S5    , c.A0);
	MOVE(ref c.T4    , c.A1);
	MOVE(ref c.T3    , c.A2);
	SW        (mem, c.S7, 0x34 + c.SP);
	MOVE(ref c.S7    , c.A3);
	SW        (mem, c.RA, 0x3C + c.SP);
	SW        (mem, c.FP, 0x38 + c.SP);
	SW        (mem, c.S6, 0x30 + c.SP);
	SW        (mem, c.S4, 0x28 + c.SP);
	SW        (mem, c.S3, 0x24 + c.SP);
	SW        (mem, c.S2, 0x20 + c.SP);
	SW        (mem, c.S1, 0x1C + c.SP);
	SW        (mem, c.S0, 0x18 + c.SP);
	// An empty chain returns 0 before any scratch or chain memory is written.
	if (c.T3 == 0) { goto L1; }
	// S4 keeps the scratch base, where each quarter is built as a full 13-word primitive at
	// offsets 0x00–0x33.
	MOVE(ref c.S4    , c.S7);
	ADDIU(ref c.S7    , c.S7, 0x34);
	// S2 is the colour grid at scratch+0x34. It holds nine 4-byte entries, entry k at 4k, three
	// per row, so the corners are entries 0, 2, 6 and 8 at offsets 0, 8, 0x18 and 0x20.
	ADDU(ref c.S2    , c.S7, c.ZERO);
	// LWL/LWR pairs copy each corner word without assuming alignment. The source colour words sit
	// at +4, +0x10, +0x1C and +0x28.
	LWL       (mem, ref c.V0   , 0x7 + c.S5);
	LWR       (mem, ref c.V0   , 0x4 + c.S5);
	SWL       (mem, ref c.V0   , 0x3 + c.S2);
	SWR       (mem, ref c.V0   , 0x0 + c.S2);
	LWL       (mem, ref c.V0   , 0x13 + c.S5);
	LWR       (mem, ref c.V0   , 0x10 + c.S5);
	SWL       (mem, ref c.V0   , 0xB + c.S2);
	SWR       (mem, ref c.V0   , 0x8 + c.S2);
	LWL       (mem, ref c.V0   , 0x1F + c.S5);
	LWR       (mem, ref c.V0   , 0x1C + c.S5);
	SWL       (mem, ref c.V0   , 0x1B + c.S2);
	SWR       (mem, ref c.V0   , 0x18 + c.S2);
	LWL       (mem, ref c.V0   , 0x2B + c.S5);
	LWR       (mem, ref c.V0   , 0x28 + c.S5);
	SWL       (mem, ref c.V0   , 0x23 + c.S2);
	SWR       (mem, ref c.V0   , 0x20 + c.S2);
	// The position grid S3 starts 0x24 past the colour grid, and the texture grid S1 starts 0x24
	// past that. S7 ends at scratch+0x90 and is handed to the recursive call, so nested levels
	// never overlap this level's grids.
	ADDIU(ref c.S7    , c.S7, 0x24);
	ADDU(ref c.S3    , c.S7, c.ZERO);
	ADDIU(ref c.S7    , c.S7, 0x24);
	ADDU(ref c.S1    , c.S7, c.ZERO);
	ADDIU(ref c.S7    , c.S7, 0x14);
	// A3, A2 and T0 are prepared here for the 13-word copy below. The averaging code in between
	// only uses V0, V1 and A0, so these values survive.
	ADDU(ref c.A3    , c.S4, c.ZERO);
	ADDU(ref c.A2    , c.S5, c.ZERO);
	ADDIU(ref c.T0    , c.S5, 0x30);
	// Fills the edge midpoints 1, 7, 3 and 5, then the centre 4, for the first three bytes of each
	// entry, as (a + b + 1) >> 1. For example, 10 and 13 give 24 >> 1 = 12.
	LBU       (mem, ref c.V0   ,  0x0 + c.S2);
	LBU       (mem, ref c.V1   , 0x8 + c.S2);
	LBU       (mem, ref c.A0   , 0x9 + c.S2);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.V1   , 0x1 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x4 + c.S2);
	LBU       (mem, ref c.V0   , 0x2 + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0xA + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x5 + c.S2);
	LBU       (mem, ref c.V1   , 0x18 + c.S2);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0x20 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x6 + c.S2);
	LBU       (mem, ref c.V0   , 0x19 + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x21 + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x1C + c.S2);
	LBU       (mem, ref c.V1   , 0x1A + c.S2);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0x22 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x1D + c.S2);
	LBU       (mem, ref c.V0   ,  0x0 + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x18 + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x1E + c.S2);
	LBU       (mem, ref c.V1   , 0x1 + c.S2);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0x19 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0xC + c.S2);
	LBU       (mem, ref c.V0   , 0x2 + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x1A + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0xD + c.S2);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0xE + c.S2);
	// Entry 5, the right edge, is averaged from corners 2 and 8. It must be written before the
	// centre, which averages entries 3 and 5.
	LBU       (mem, ref c.V0   , 0x8 + c.S2);
	LBU       (mem, ref c.V1   , 0x20 + c.S2);
	LBU       (mem, ref c.A0   , 0x21 + c.S2);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.V1   , 0x9 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x14 + c.S2);
	LBU       (mem, ref c.V0   , 0xA + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x22 + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x15 + c.S2);
	LBU       (mem, ref c.V1   , 0xC + c.S2);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0x14 + c.S2);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x16 + c.S2);
	LBU       (mem, ref c.V0   , 0x15 + c.S2);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0xD + c.S2);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x10 + c.S2);
	LBU       (mem, ref c.V1   , 0x16 + c.S2);
	ADDU(ref c.A0    , c.A0, c.V0);
	ADDIU(ref c.A0    , c.A0, 0x1);
	LBU       (mem, ref c.V0   , 0xE + c.S2);
	SRA(ref c.A0    , c.A0, 1);
	SB        (mem, c.A0, 0x11 + c.S2);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x12 + c.S2);
	// The texture grid S1 has 2-byte entries, entry k at 2k. Its corner pairs come byte by byte
	// from +0xC, +0x18, +0x24 and +0x30 of the source.
	LB        (mem, ref c.V0   , 0xC + c.S5);
	LB        (mem, ref c.V1   , 0xD + c.S5);
	SB        (mem, c.V0, 0x0 + c.S1);
	SB        (mem, c.V1, 0x1 + c.S1);
	LB        (mem, ref c.V0   , 0x18 + c.S5);
	LB        (mem, ref c.V1   , 0x19 + c.S5);
	SB        (mem, c.V0, 0x4 + c.S1);
	SB        (mem, c.V1, 0x5 + c.S1);
	LB        (mem, ref c.V0   , 0x24 + c.S5);
	LB        (mem, ref c.V1   , 0x25 + c.S5);
	SB        (mem, c.V0, 0xC + c.S1);
	SB        (mem, c.V1, 0xD + c.S1);
	LB        (mem, ref c.V0   , 0x30 + c.S5);
	LB        (mem, ref c.V1   , 0x31 + c.S5);
	SB        (mem, c.V0, 0x10 + c.S1);
	SB        (mem, c.V1, 0x11 + c.S1);
	// Uses the same midpoint order on unsigned byte pairs: entry 1 at 2, 7 at 0xE, 3 at 6, 5 at
	// 0xA, and the centre at 8.
	LBU       (mem, ref c.V0   ,  0x0 + c.S1);
	LBU       (mem, ref c.V1   , 0x4 + c.S1);
	LBU       (mem, ref c.A0   , 0x5 + c.S1);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.V1   , 0x1 + c.S1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x2 + c.S1);
	LBU       (mem, ref c.V0   , 0xC + c.S1);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x10 + c.S1);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x3 + c.S1);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0xE + c.S1);
	LBU       (mem, ref c.V0   , 0xD + c.S1);
	LBU       (mem, ref c.V1   , 0x11 + c.S1);
	LBU       (mem, ref c.A0   , 0xC + c.S1);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.V1   ,  0x0 + c.S1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0xF + c.S1);
	LBU       (mem, ref c.V0   , 0x1 + c.S1);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0xD + c.S1);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x6 + c.S1);
	LBU       (mem, ref c.V1   , 0x4 + c.S1);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0x10 + c.S1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x7 + c.S1);
	LBU       (mem, ref c.V0   , 0x5 + c.S1);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0x11 + c.S1);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0xA + c.S1);
	LBU       (mem, ref c.V1   , 0x6 + c.S1);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LBU       (mem, ref c.A0   , 0xA + c.S1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0xB + c.S1);
	LBU       (mem, ref c.V0   , 0x7 + c.S1);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LBU       (mem, ref c.A0   , 0xB + c.S1);
	SRA(ref c.V1    , c.V1, 1);
	SB        (mem, c.V1, 0x8 + c.S1);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SB        (mem, c.V0, 0x9 + c.S1);
	// Position words from +8, +0x14, +0x20 and +0x2C become the corners of S3, which is laid out
	// like the colour grid.
	LWL       (mem, ref c.V0   , 0xB + c.S5);
	LWR       (mem, ref c.V0   , 0x8 + c.S5);
	SWL       (mem, ref c.V0   , 0x3 + c.S3);
	SWR       (mem, ref c.V0   , 0x0 + c.S3);
	LWL       (mem, ref c.V0   , 0x17 + c.S5);
	LWR       (mem, ref c.V0   , 0x14 + c.S5);
	SWL       (mem, ref c.V0   , 0xB + c.S3);
	SWR       (mem, ref c.V0   , 0x8 + c.S3);
	LWL       (mem, ref c.V0   , 0x23 + c.S5);
	LWR       (mem, ref c.V0   , 0x20 + c.S5);
	SWL       (mem, ref c.V0   , 0x1B + c.S3);
	SWR       (mem, ref c.V0   , 0x18 + c.S3);
	LWL       (mem, ref c.V0   , 0x2F + c.S5);
	LWR       (mem, ref c.V0   , 0x2C + c.S5);
	SWL       (mem, ref c.V0   , 0x23 + c.S3);
	SWR       (mem, ref c.V0   , 0x20 + c.S3);
	// Positions are signed halfword pairs, so LH and SRA keep the rounding signed. For example, -3
	// and 4 give 2 >> 1 = 1, and -5 and -2 give -6 >> 1 = -3.
	LH        (mem, ref c.V1   , 0x0 + c.S3);
	LH        (mem, ref c.V0   , 0x8 + c.S3);
	LH        (mem, ref c.A0   , 0xA + c.S3);
	ADDU(ref c.V1    , c.V1, c.V0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LH        (mem, ref c.V0   , 0x2 + c.S3);
	SRA(ref c.V1    , c.V1, 1);
	SH        (mem, c.V1, 0x4 + c.S3);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SH        (mem, c.V0, 0x6 + c.S3);
	LH        (mem, ref c.V0   , 0x18 + c.S3);
	LH        (mem, ref c.V1   , 0x20 + c.S3);
	LH        (mem, ref c.A0   , 0x22 + c.S3);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LH        (mem, ref c.V1   , 0x1A + c.S3);
	SRA(ref c.V0    , c.V0, 1);
	SH        (mem, c.V0, 0x1C + c.S3);
	LH        (mem, ref c.V0   , 0x0 + c.S3);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LH        (mem, ref c.A0   , 0x18 + c.S3);
	SRA(ref c.V1    , c.V1, 1);
	SH        (mem, c.V1, 0x1E + c.S3);
	LH        (mem, ref c.V1   , 0x2 + c.S3);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LH        (mem, ref c.A0   , 0x1A + c.S3);
	SRA(ref c.V0    , c.V0, 1);
	SH        (mem, c.V0, 0xC + c.S3);
	LH        (mem, ref c.V0   , 0x8 + c.S3);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LH        (mem, ref c.A0   , 0x20 + c.S3);
	SRA(ref c.V1    , c.V1, 1);
	SH        (mem, c.V1, 0xE + c.S3);
	LH        (mem, ref c.V1   , 0xA + c.S3);
	ADDU(ref c.V0    , c.V0, c.A0);
	ADDIU(ref c.V0    , c.V0, 0x1);
	LH        (mem, ref c.A0   , 0x22 + c.S3);
	SRA(ref c.V0    , c.V0, 1);
	SH        (mem, c.V0, 0x14 + c.S3);
	LH        (mem, ref c.V0   , 0x14 + c.S3);
	ADDU(ref c.V1    , c.V1, c.A0);
	ADDIU(ref c.V1    , c.V1, 0x1);
	LH        (mem, ref c.A0   , 0xC + c.S3);
	SRA(ref c.V1    , c.V1, 1);
	SH        (mem, c.V1, 0x16 + c.S3);
	LH        (mem, ref c.V1   , 0x16 + c.S3);
	ADDU(ref c.A0    , c.A0, c.V0);
	ADDIU(ref c.A0    , c.A0, 0x1);
	LH        (mem, ref c.V0   , 0xE + c.S3);
	SRA(ref c.A0    , c.A0, 1);
	SH        (mem, c.A0, 0x10 + c.S3);
	ADDU(ref c.V0    , c.V0, c.V1);
	ADDIU(ref c.V0    , c.V0, 0x1);
	SRA(ref c.V0    , c.V0, 1);
	SH        (mem, c.V0, 0x12 + c.S3);
    // Copies the source into the build area 16 bytes per pass; after three passes A2 equals
    // source+0x30 and the 13th word is moved separately. This sets the words the quarter loop
    // never rewrites, such as the first word and the two bytes after each texture pair.
    while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
	LW        (mem, ref c.V0   , 0x0 + c.A2);
	LW        (mem, ref c.V1   , 0x4 + c.A2);
	LW        (mem, ref c.A0   , 0x8 + c.A2);
	LW        (mem, ref c.A1   , 0xC + c.A2);
	SW        (mem, c.V0, 0x0 + c.A3);
	SW        (mem, c.V1, 0x4 + c.A3);
	SW        (mem, c.A0, 0x8 + c.A3);
	SW        (mem, c.A1, 0xC + c.A3);
	ADDIU(ref c.A2    , c.A2, 0x10);
	if (c.A2 == c.T0) {
	break;
	}
	ADDIU(ref c.A3    , c.A3, 0x10);
	} // while loop end
	ADDIU(ref c.A3    , c.A3, 0x10);
	LW        (mem, ref c.V0   , 0x0 + c.A2);
	SW        (mem, c.V0, 0x0 + c.A3);
	// S0 walks a fixed table of five-halfword records: four grid indices and one skipped halfword.
	// S6 counts quarters from 0, and FP marks build area+0x30 as the end of the later copy loop.
	LUI(ref c.S0    , 0x8018);
	ADDIU(ref c.S0    , c.S0, 0x1B38);
	ORI(ref c.S6    , c.ZERO, 0);
	ADDIU(ref c.FP    , c.S4, 48);
    L0:;
    ZalriVel.Runtime.Interrupts.Poll(c, m);
	LH        (mem, ref c.A0   , 0x0 + c.S0);
	ADDIU(ref c.S0    , c.S0, 0x2);
	LH        (mem, ref c.A1   , 0x0 + c.S0);
	ADDIU(ref c.S0    , c.S0, 0x2);
	LH        (mem, ref c.A2   , 0x0 + c.S0);
	ADDIU(ref c.S0    , c.S0, 0x2);
	LH        (mem, ref c.V1   , 0x0 + c.S0);
	// Each index is scaled by 2 for the texture grid and by 4 for the position and colour grids.
	// Index 4, for instance, selects S1+8, S3+0x10 and S2+0x10, which is the centre point.
	SLL(ref c.V0    , c.A0, 1);
	ADDU(ref c.V0    , c.V0, c.S1);
	LB        (mem, ref c.A3   , 0x0 + c.V0);
	LB        (mem, ref c.T0   , 0x1 + c.V0);
	// Texture pairs are written to 0xC, 0x18, 0x24 and 0x30 of the build area, the same offsets
	// they were read from in the source.
	SB        (mem, c.A3, 0xC + c.S4);
	SB        (mem, c.T0, 0xD + c.S4);
	SLL(ref c.V0    , c.A1, 1);
	ADDU(ref c.V0    , c.V0, c.S1);
	LB        (mem, ref c.A3   , 0x0 + c.V0);
	LB        (mem, ref c.T0   , 0x1 + c.V0);
	SB        (mem, c.A3, 0x18 + c.S4);
	SB        (mem, c.T0, 0x19 + c.S4);
	SLL(ref c.V0    , c.A2, 1);
	ADDU(ref c.V0    , c.V0, c.S1);
	LB        (mem, ref c.A3   , 0x0 + c.V0);
	LB        (mem, ref c.T0   , 0x1 + c.V0);
	SB        (mem, c.A3, 0x24 + c.S4);
	SB        (mem, c.T0, 0x25 + c.S4);
	SLL(ref c.V0    , c.V1, 1);
	ADDU(ref c.V0    , c.V0, c.S1);
	LB        (mem, ref c.A3   , 0x0 + c.V0);
	LB        (mem, ref c.T0   , 0x1 + c.V0);
	SB        (mem, c.A3, 0x30 + c.S4);
	SB        (mem, c.T0, 0x31 + c.S4);
	// The indices, now scaled by 4, stay in A0, A1, A2 and V1 and are reused below with S2 for the
	// colour words.
	SLL(ref c.A0    , c.A0, 2);
	ADDU(ref c.V0    , c.A0, c.S3);
	LWL       (mem, ref c.A3   , 0x3 + c.V0);
	LWR       (mem, ref c.A3   , 0x0 + c.V0);
	SWL       (mem, ref c.A3   , 0xB + c.S4);
	SWR       (mem, ref c.A3   , 0x8 + c.S4);
	SLL(ref c.A1    , c.A1, 2);
	ADDU(ref c.V0    , c.A1, c.S3);
	LWL       (mem, ref c.A3   , 0x3 + c.V0);
	LWR       (mem, ref c.A3   , 0x0 + c.V0);
	SWL       (mem, ref c.A3   , 0x17 + c.S4);
	SWR       (mem, ref c.A3   , 0x14 + c.S4);
	SLL(ref c.A2    , c.A2, 2);
	ADDU(ref c.V0    , c.A2, c.S3);
	LWL       (mem, ref c.A3   , 0x3 + c.V0);
	LWR       (mem, ref c.A3   , 0x0 + c.V0);
	SWL       (mem, ref c.A3   , 0x23 + c.S4);
	SWR       (mem, ref c.A3   , 0x20 + c.S4);
	SLL(ref c.V1    , c.V1, 2);
	ADDU(ref c.V0    , c.V1, c.S3);
	LWL       (mem, ref c.A3   , 0x3 + c.V0);
	LWR       (mem, ref c.A3   , 0x0 + c.V0);
	SWL       (mem, ref c.A3   , 0x2F + c.S4);
	SWR       (mem, ref c.A3   , 0x2C + c.S4);
	ADDU(ref c.A0    , c.A0, c.S2);
	LWL       (mem, ref c.V0   , 0x3 + c.A0);
	LWR       (mem, ref c.V0   , 0x0 + c.A0);
	SWL       (mem, ref c.V0   , 0x7 + c.S4);
	SWR       (mem, ref c.V0   , 0x4 + c.S4);
	ADDU(ref c.A1    , c.A1, c.S2);
	LWL       (mem, ref c.V0   , 0x3 + c.A1);
	LWR       (mem, ref c.V0   , 0x0 + c.A1);
	SWL       (mem, ref c.V0   , 0x13 + c.S4);
	SWR       (mem, ref c.V0   , 0x10 + c.S4);
	ADDU(ref c.A2    , c.A2, c.S2);
	LWL       (mem, ref c.V0   , 0x3 + c.A2);
	LWR       (mem, ref c.V0   , 0x0 + c.A2);
	SWL       (mem, ref c.V0   , 0x1F + c.S4);
	SWR       (mem, ref c.V0   , 0x1C + c.S4);
	ADDU(ref c.V1    , c.V1, c.S2);
	LWL       (mem, ref c.V0   , 0x3 + c.V1);
	LWR       (mem, ref c.V0   , 0x0 + c.V1);
	SWL       (mem, ref c.V0   , 0x2B + c.S4);
	SWR       (mem, ref c.V0   , 0x28 + c.S4);
	// Byte 7 is restored from the source because the colour copy replaced it with the grid entry's
	// fourth byte. The averaging never computes that byte for new points.
	LBU       (mem, ref c.V0   , 0x7 + c.S5);
	SB        (mem, c.V0, 0x7 + c.S4);
	ORI(ref c.V0    , c.ZERO, 0x1);
	// Skips the unused fifth halfword of the table record.
	ADDIU(ref c.S0    , c.S0, 0x2);
	// Depth 1 writes this quarter out; any other depth splits it further at L2.
	if (c.T4 != c.V0) { goto L2; }
	// The chain entry's first word links to the next entry. It is read here before the copy
	// overwrites it.
	LW        (mem, ref c.T0   , 0x0 + c.T3);
	ADDU(ref c.A3    , c.T3, c.ZERO);
	ADDU(ref c.A2    , c.S4, c.ZERO);
    while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
	LW        (mem, ref c.V0   , 0x0 + c.A2);
	LW        (mem, ref c.V1   , 0x4 + c.A2);
	LW        (mem, ref c.A0   , 0x8 + c.A2);
	LW        (mem, ref c.A1   , 0xC + c.A2);
	SW        (mem, c.V0, 0x0 + c.A3);
	SW        (mem, c.V1, 0x4 + c.A3);
	SW        (mem, c.A0, 0x8 + c.A3);
	SW        (mem, c.A1, 0xC + c.A3);
	ADDIU(ref c.A2    , c.A2, 0x10);
	if (c.A2 == c.FP) {
	break;
	}
	ADDIU(ref c.A3    , c.A3, 0x10);
	} // while loop end
	ADDIU(ref c.A3    , c.A3, 0x10);
	LW        (mem, ref c.V0   , 0x0 + c.A2);
	SW        (mem, c.V0, 0x0 + c.A3);
	// Puts the saved link back, so the entry stays chained while its other 12 words hold the new
	// quarter.
	SW        (mem, c.T0, 0x0 + c.T3);
	// Advances along the chain. A zero link ends the function through L1 with 0, even if quarters
	// remain.
	ADDU(ref c.T3    , c.T0, c.ZERO);
	ADDIU(ref c.S6    , c.S6, 0x1);
	if (c.T3 != 0) { goto L3; }
    L1:;
	ORI(ref c.V0    , c.ZERO, 0);
	goto L4;
    L2:;
	// The quarter in the build area becomes the new source, the depth drops by one, the current
	// chain entry is passed on, and the callee gets the scratch space past this level's grids.
	MOVE(ref c.A0    , c.S4);
	ADDIU(ref c.A1    , c.T4, -1);
	MOVE(ref c.A2    , c.T3);
	MOVE(ref c.A3    , c.S7);
	// The callee overwrites T4 from its own A1, so the depth is spilled to the frame and reloaded
	// after the call.
	SW        (mem, c.T4, 0x10 + c.SP);
	LUI(ref c.RA    , 0x801B);
	ORI(ref c.RA    , c.RA, 0xD148);
	RNO3_UnkRecursivePrimFunc2(c, m);
	// The callee returns the next free chain entry, or 0, and this level continues from there.
	// With depth 2, the top level fills 16 entries, 4 per quarter.
	MOVE(ref c.T3    , c.V0);
	LW        (mem, ref c.T4   , 0x10 + c.SP);
	ADDIU(ref c.S6    , c.S6, 0x1);
    L3:;
	// Repeats until four quarters are done. V0 is set to T3 on both branches, so leaving the loop
	// returns the next free entry.
	SLTI(ref c.V0    , c.S6, 0x4);
	if (c.V0 != 0) {
	ADDU(ref c.V0    , c.T3, c.ZERO);
	goto L0;
	}
	ADDU(ref c.V0    , c.T3, c.ZERO);
    L4:;
	// Restores the saved registers and releases the 0x40-byte frame.
	LW        (mem, ref c.RA   , 0x3C + c.SP);
	LW        (mem, ref c.FP   , 0x38 + c.SP);
	LW        (mem, ref c.S7   , 0x34 + c.SP);
	LW        (mem, ref c.S6   , 0x30 + c.SP);
	LW        (mem, ref c.S5   , 0x2C + c.SP);
	LW        (mem, ref c.S4   , 0x28 + c.SP);
	LW        (mem, ref c.S3   , 0x24 + c.SP);
	LW        (mem, ref c.S2   , 0x20 + c.SP);
	LW        (mem, ref c.S1   , 0x1C + c.SP);
	LW        (mem, ref c.S0   , 0x18 + c.SP);
	ADDIU(ref c.SP    , c.SP, 0x40);
return;
}

}
