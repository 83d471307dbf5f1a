/*
 * Three handlers work on an entity record whose address arrives in A0 and stays in S0 across
 * calls. Each saves S0 and RA in a 24-byte stack frame, branches on the step halfword at +44, and
 * restores the frame. The thrown bone sets itself up on step 0 and then changes its fields on each
 * call until bit 256 of its word at +52 destroys it. The other two copy halfwords from the entity
 * 188 or 376 bytes below them and pick a table row from that entity's byte at +86. They destroy
 * themselves once that entity's halfword at +38 is no longer 22.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_te2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityParanthropusThrownBone(CpuContext c, IMemory m) {
            PSMemory psn = (PSMemory)m; 
	// S0 and RA go to SP+16 and SP+20 because the calls below overwrite both, and they are
	// restored in reverse at the end.
	c.SP = (uint)c.SP - (uint)24;
	psn.WriteU32((uint)c.SP + (uint)16, c.S0);
	c.S0 = c.A0;
	psn.WriteU32((uint)c.SP + (uint)20, c.RA);
	c.V0 = psn.ReadU32((uint)c.S0 + 52);
	c.V0 = (uint)c.V0 & (uint)256;
	if (c.V0 != 0) {
		// RA is loaded with the emulated return address before each call, as a jump-and-link
		// would.
		c.RA = 2149372104;
		TE2_DestroyEntity(c, m);
	} else {
		c.V1 = psn.ReadU16((uint)c.S0 + 44);
		switch (c.V1) {
		case 0:
			c.V0 = 1;
			// Step 0 initializes from the record at 2149056512+2440, sets bit 4 in the byte at
			// +25, and seeds the words at +8 and +12.
			c.A0 = 2149056512;
			c.A0 = (uint)c.A0 + (uint)2440;
			c.RA = 2149372160;
			TE2_InitializeEntity(c, m);
			c.V0 = psn.ReadU8((uint)c.S0 + 25);
			c.V1 = psn.ReadU16((uint)c.S0 + 20);
			c.V0 = (uint)c.V0 | (uint)4;
			// The halfword at +20 picks the sign of +8: nonzero gives 131072, and zero gives
			// 4294836224, which is -131072 as a signed word.
			if (c.V1 != 0) {
				psn.WriteU8((uint)c.S0 + (uint)25, (byte)c.V0);
				c.V0 = 131072;
			} else {
				psn.WriteU8((uint)c.S0 + (uint)25, (byte)c.V0);
				c.V0 = 4294836224;
			}
			psn.WriteU32((uint)c.S0 + (uint)8, c.V0);
			// 4294574080 is -393216 when read as signed.
			c.V0 = 4294574080;
			psn.WriteU32((uint)c.S0 + (uint)12, c.V0);
			break;
		case 1:
			c.V0 = 1;
			c.RA = 2149372216;
			func_801C610C(c, m);
			c.V0 = psn.ReadU16((uint)c.S0 + 30);
			c.V1 = psn.ReadU32((uint)c.S0 + (uint)12);
			// Step 1 lowers the halfword at +30 by 256 and raises +12 by 16384 on each call, so
			// +12 climbs from -393216 to 0 after 24 calls.
			c.V0 = (uint)c.V0 - (uint)256;
			c.V1 = (uint)c.V1 + (uint)16384;
			psn.WriteU16((uint)c.S0 + (uint)30, (ushort)c.V0);
			psn.WriteU32((uint)c.S0 + (uint)12, c.V1);
			break;
		default:
			c.V0 = 1;
			break;
		}
	}
	c.RA = psn.ReadU32((uint)c.SP + (uint)20);
	c.S0 = psn.ReadU32((uint)c.SP + (uint)16);
	c.SP = (uint)c.SP + (uint)24;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityParanthropusBoneHitbox(CpuContext c, IMemory m) {
            PSMemory psn = (PSMemory)m; 
	c.SP = (uint)c.SP - (uint)24;
	psn.WriteU32((uint)c.SP + (uint)16, c.S0);
	c.S0 = c.A0;
	psn.WriteU32((uint)c.SP + (uint)20, c.RA);
	c.V0 = psn.ReadU16((uint)c.S0 + 44);
	if (c.V0 == 0) {
		c.A0 = 2149056512;
		c.A0 = (uint)c.A0 + (uint)2428;
		c.RA = 2149372308;
		TE2_InitializeEntity(c, m);
	}
	// Byte +86 of the entity 188 bytes below selects a 4-byte table row, and values of 30 or more
	// use row 0. For example, 5 gives offset 20, so +16 and +18 are read from 2149056512+6496 and
	// +6498.
	c.V1 = psn.ReadU8((uint)c.S0 - (uint)102);
	c.V0 = (uint)(c.V1 < 30 ? 1 : 0);
	if (c.V0 != 0) {
		c.V1 = (uint)c.V1 << 2;
	} else {
		// V1 ends at 0 here, because the shift that follows the zeroing does not change it.
		c.V1 = (uint)c.V1 << 2;
		c.V1 = 0;
		c.V1 = (uint)c.V1 << 2;
	}
	c.At = 2149056512;
	c.At = (uint)c.At + (uint)c.V1;
	c.V0 = psn.ReadU16((uint)c.At + (uint)6476);
	c.A2 = psn.ReadU16((uint)c.S0 - (uint)168);
	c.A0 = psn.ReadU16((uint)c.S0 - (uint)186);
	psn.WriteU16((uint)c.S0 + (uint)16, (ushort)c.V0);
	c.At = 2149056512;
	c.At = (uint)c.At + (uint)c.V1;
	c.V0 = psn.ReadU16((uint)c.At + (uint)6478);
	psn.WriteU16((uint)c.S0 + (uint)18, (ushort)c.V0);
	c.At = 2149056512;
	c.At = (uint)c.At + (uint)c.V1;
	c.V0 = psn.ReadU16((uint)c.At + (uint)6608);
	c.A1 = psn.ReadU16((uint)c.S0 - (uint)182);
	// The second table's halfwords are halved before they are stored in the bytes at +70 and +71.
	c.V0 = (uint)c.V0 >> 1;
	psn.WriteU8((uint)c.S0 + (uint)70, (byte)c.V0);
	c.At = 2149056512;
	c.At = (uint)c.At + (uint)c.V1;
	c.V0 = psn.ReadU16((uint)c.At + (uint)6610);
	// Halfwords +2, +6, +20 and +60 of the entity below are copied to the same offsets in this
	// entity.
	c.V1 = psn.ReadU16((uint)c.S0 - (uint)128);
	psn.WriteU16((uint)c.S0 + (uint)20, (ushort)c.A2);
	psn.WriteU16((uint)c.S0 + (uint)2, (ushort)c.A0);
	psn.WriteU16((uint)c.S0 + (uint)6, (ushort)c.A1);
	psn.WriteU16((uint)c.S0 + (uint)60, (ushort)c.V1);
	c.V1 = psn.ReadU16((uint)c.S0 - (uint)150);
	c.V0 = (uint)c.V0 >> 1;
	psn.WriteU8((uint)c.S0 + (uint)71, (byte)c.V0);
	// The halfword at S0-150 is +38 of the entity below, and any value other than 22 destroys this
	// entity.
	c.V0 = 22;
	if (c.V1 != c.V0) {
		c.A0 = c.S0;
		c.RA = 2149372468;
		TE2_DestroyEntity(c, m);
	}
	c.RA = psn.ReadU32((uint)c.SP + (uint)20);
	c.S0 = psn.ReadU32((uint)c.SP + (uint)16);
	c.SP = (uint)c.SP + (uint)24;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD248(CpuContext c, IMemory m) {
            PSMemory psn = (PSMemory)m; 
	c.SP = (uint)c.SP - (uint)24;
	psn.WriteU32((uint)c.SP + (uint)16, c.S0);
	c.S0 = c.A0;
	psn.WriteU32((uint)c.SP + (uint)20, c.RA);
	c.V0 = psn.ReadU16((uint)c.S0 + 44);
	if (c.V0 == 0) {
		c.A0 = 2149056512;
		c.A0 = (uint)c.A0 + (uint)2308;
		c.RA = 2149372536;
		TE2_InitializeEntity(c, m);
		// Step 0 also clears the halfwords at +64 and +66.
		psn.WriteU16((uint)c.S0 + (uint)64, (ushort)0);
		psn.WriteU16((uint)c.S0 + (uint)66, (ushort)0);
	}
	// A1 points at the entity 376 bytes below. Its byte +86 selects a row of the table at
	// 2149056512+6740, and values of 33 or more use row 0.
	c.A0 = psn.ReadU8((uint)c.S0 - 290);
	c.V0 = (uint)(c.A0 < 33 ? 1 : 0);
	if (c.V0 != 0) {
		c.A1 = (uint)c.S0 - (uint)376;
	} else {
		c.A1 = (uint)c.S0 - (uint)376;
		c.A0 = 0;
	}
	c.V0 = psn.ReadU16((uint)c.S0 - (uint)356);
	// That entity's halfword +20 decides whether the row's first halfword is added to or
	// subtracted from its +2, while +6 always adds the second halfword.
	if (c.V0 == 0) {
		c.V0 = (uint)c.A0 & (uint)255;
		c.V0 = (uint)c.V0 << 2;
		c.V1 = psn.ReadU16((uint)c.S0 - (uint)374);
		c.At = 2149056512;
		c.At = (uint)c.At + (uint)c.V0;
		c.V0 = psn.ReadU16((uint)c.At + (uint)6740);
		c.V1 = (uint)c.V1 + (uint)c.V0;
	} else {
		c.V0 = (uint)c.A0 & (uint)255;
		c.V0 = (uint)c.V0 << 2;
		c.V1 = psn.ReadU16((uint)c.S0 - (uint)374);
		c.At = 2149056512;
		c.At = (uint)c.At + (uint)c.V0;
		c.V0 = psn.ReadU16((uint)c.At + (uint)6740);
		c.V1 = (uint)c.V1 - (uint)c.V0;
	}
	psn.WriteU16((uint)c.S0 + (uint)2, (ushort)c.V1);
	c.V0 = (uint)c.A0 & (uint)255;
	c.V0 = (uint)c.V0 << 2;
	c.V1 = psn.ReadU16((uint)c.S0 - (uint)370);
	c.At = 2149056512;
	c.At = (uint)c.At + (uint)c.V0;
	c.V0 = psn.ReadU16((uint)c.At + (uint)6742);
	c.V1 = (uint)c.V1 + (uint)c.V0;
	psn.WriteU16((uint)c.S0 + (uint)6, (ushort)c.V1);
	// The collision check runs only while that entity's step is below 7, and its result replaces
	// A0.
	c.V0 = psn.ReadU16((uint)c.A1 + (uint)44);
	c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
	if (c.V0 == 0) {
		c.A1 = 8;
	} else {
		c.A0 = c.S0;
		c.A1 = 8;
		c.A2 = 10;
		c.A3 = 4;
		c.RA = 2149372716;
		TE2_GetPlayerCollisionWith(c, m);
		c.A0 = c.V0;
	}
	// A nonzero low byte in A0 adds 131072 to the word at 2147942400+11916. When the check was
	// skipped, A0 still holds the row index.
	c.V0 = (uint)c.A0 & (uint)255;
	if (c.V0 == 0) {
		c.V1 = 131072;
	} else {
		c.V0 = 2147942400;
		c.V1 = 131072;
		c.V0 = psn.ReadU32((uint)c.V0 + (uint)11916);
		c.V0 = (uint)c.V0 + (uint)c.V1;
		c.At = 2147942400;
		psn.WriteU32((uint)c.At + (uint)11916, c.V0);
	}
	// S0-338 is +38 of the entity below, and a value other than 22 destroys this entity.
	c.V1 = psn.ReadU16((uint)c.S0 - (uint)338);
	c.V0 = 22;
	if (c.V1 != c.V0) {
		c.A0 = c.S0;
		c.RA = 2149372780;
		TE2_DestroyEntity(c, m);
	}
	c.RA = psn.ReadU32((uint)c.SP + (uint)20);
	c.S0 = psn.ReadU32((uint)c.SP + (uint)16);
	c.SP = (uint)c.SP + (uint)24;

        }
    }
}
