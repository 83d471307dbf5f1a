/*
 * Advances per-entity state through a register context (CpuContext) and emulated memory, passing
 * arguments in A0–A3, returning results in V0 and keeping S0–S4 on the stack. func_801CFC20,
 * func_801CFC2C, func_801CFCA4 and func_801D00A0 build no stack frame of their own. They read and
 * write entity fields at S1 and assume SP points at a 96-byte frame holding saved RA and S0–S4 at
 * offsets 72–92, which they release on exit. CheckFieldCollisionY_lib and
 * UpdateFacingDirection_lib both work on the object whose address is stored in the word at
 * 2147942400-15432.
 */
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Stores V0 in the frame slot at SP+24, calls the routine at 2149334244 and clears byte
        /// S1+125. It then runs the same random, distance and flag logic as func_801CFC2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CFC20(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            mem.WriteU32(unchecked(c.SP + 24), c.V0);
		c.RA = 2149383208;
		Call(c, m, 2149334244);
		mem.WriteU8(unchecked(c.S1 + 125), unchecked((byte)(0)));
		c.RA = 2149383220;
		Random_lib(c, m);
		// Only the low five bits of the random value matter. Any nonzero result (31 of the 32 bit
		// patterns) takes the distance branch, while zero writes -131072 (0xFFFE0000) to word
		// S1+12 and clears byte S1+124.
		c.V0 = c.V0 & 31;
		if (c.V0 != 0) {
			c.V0 = 4294836224;
			c.RA = 2149383252;
			GetDistanceToPlayerX_lib(c, m);
			// The compare is signed, so a negative distance also counts as under 64. For example,
			// -10 or 63 reset the state fields, while 64 leaves them alone.
			c.V0 = (int)c.V0 < 64 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = 4;
			} else {
				c.V0 = 4;
				// Clears halfwords S1+80, +82 and +46 and sets S1+44 to 4; the flag test below
				// ends with the same four writes.
				mem.WriteU16(unchecked(c.S1 + 80), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 82), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 46), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 44), unchecked((ushort)(c.V0)));
			}
		} else {
			c.V0 = 4294836224;
			mem.WriteU8(unchecked(c.S1 + 124), unchecked((byte)(0)));
			mem.WriteU32(unchecked(c.S1 + 12), c.V0);
		}
		// Bit 7 of S0 gates the second reset, and with it set, a nonzero low nibble also toggles
		// bit 0 of halfword S1+20. For example, S0 = 0x83 toggles and resets, 0x80 only resets,
		// and 0x03 does neither.
		c.V0 = c.S0 & 128;
		if (c.V0 == 0) {
			c.V0 = c.S0 & 15;
		} else {
			c.V0 = c.S0 & 15;
			if (c.V0 == 0) {
				c.V0 = 4;
			} else {
				c.V0 = 4;
				c.V0 = mem.ReadU16(unchecked(c.S1 + 20));
				c.V0 = c.V0 ^ 1;
				mem.WriteU16(unchecked(c.S1 + 20), unchecked((ushort)(c.V0)));
				c.V0 = 4;
			}
			mem.WriteU16(unchecked(c.S1 + 80), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 82), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 46), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 44), unchecked((ushort)(c.V0)));
		}
		// Unwinds the 96-byte frame built before entry, restoring RA and S0–S4 from it.
		c.RA = mem.ReadU32(unchecked(c.SP + 92));
		c.S4 = mem.ReadU32(unchecked(c.SP + 88));
		c.S3 = mem.ReadU32(unchecked(c.SP + 84));
		c.S2 = mem.ReadU32(unchecked(c.SP + 80));
		c.S1 = mem.ReadU32(unchecked(c.SP + 76));
		c.S0 = mem.ReadU32(unchecked(c.SP + 72));
		c.SP = c.SP + 96;
        }

        /// <summary>
        /// Runs the same logic as func_801CFC20 without its opening store, call and byte clear, and
        /// has the same frame and S0/S1 requirements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CFC2C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.RA = 2149383220;
		Random_lib(c, m);
		c.V0 = c.V0 & 31;
		if (c.V0 != 0) {
			c.V0 = 4294836224;
			c.RA = 2149383252;
			GetDistanceToPlayerX_lib(c, m);
			c.V0 = (int)c.V0 < 64 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = 4;
			} else {
				c.V0 = 4;
				mem.WriteU16(unchecked(c.S1 + 80), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 82), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 46), unchecked((ushort)(0)));
				mem.WriteU16(unchecked(c.S1 + 44), unchecked((ushort)(c.V0)));
			}
		} else {
			c.V0 = 4294836224;
			mem.WriteU8(unchecked(c.S1 + 124), unchecked((byte)(0)));
			mem.WriteU32(unchecked(c.S1 + 12), c.V0);
		}
		c.V0 = c.S0 & 128;
		if (c.V0 == 0) {
			c.V0 = c.S0 & 15;
		} else {
			c.V0 = c.S0 & 15;
			if (c.V0 == 0) {
				c.V0 = 4;
			} else {
				c.V0 = 4;
				c.V0 = mem.ReadU16(unchecked(c.S1 + 20));
				c.V0 = c.V0 ^ 1;
				mem.WriteU16(unchecked(c.S1 + 20), unchecked((ushort)(c.V0)));
				c.V0 = 4;
			}
			mem.WriteU16(unchecked(c.S1 + 80), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 82), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 46), unchecked((ushort)(0)));
			mem.WriteU16(unchecked(c.S1 + 44), unchecked((ushort)(c.V0)));
		}
		c.RA = mem.ReadU32(unchecked(c.SP + 92));
		c.S4 = mem.ReadU32(unchecked(c.SP + 88));
		c.S3 = mem.ReadU32(unchecked(c.SP + 84));
		c.S2 = mem.ReadU32(unchecked(c.SP + 80));
		c.S1 = mem.ReadU32(unchecked(c.SP + 76));
		c.S0 = mem.ReadU32(unchecked(c.SP + 72));
		c.SP = c.SP + 96;
        }

        /// <summary>
        /// Calls UnkCollisionFunc3_lib with A0 = 2149056512+11660. If bit 0 of its result is set,
        /// it writes 131072 to word S1+8 when halfword S1+20 is nonzero or -131072 when it is zero,
        /// then sets byte S1+124 to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CFCA4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.A0 = 2149056512;
		c.A0 = c.A0 + 11660;
		c.RA = 2149383348;
		UnkCollisionFunc3_lib(c, m);
		c.V0 = c.V0 & 1;
		if (c.V0 != 0) {
			c.V0 = mem.ReadU16(unchecked(c.S1 + 20));
			if (c.V0 != 0) {
				c.V0 = 131072;
			} else {
				c.V0 = 131072;
				c.V0 = 4294836224;
			}
			mem.WriteU32(unchecked(c.S1 + 8), c.V0);
			c.V0 = 1;
			mem.WriteU8(unchecked(c.S1 + 124), unchecked((byte)(c.V0)));
		}
		c.RA = mem.ReadU32(unchecked(c.SP + 92));
		c.S4 = mem.ReadU32(unchecked(c.SP + 88));
		c.S3 = mem.ReadU32(unchecked(c.SP + 84));
		c.S2 = mem.ReadU32(unchecked(c.SP + 80));
		c.S1 = mem.ReadU32(unchecked(c.SP + 76));
		c.S0 = mem.ReadU32(unchecked(c.SP + 72));
		c.SP = c.SP + 96;
        }

        /// <summary>
        /// Only releases the 96-byte frame and restores RA and S0–S4 from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D00A0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.RA = mem.ReadU32(unchecked(c.SP + 92));
		c.S4 = mem.ReadU32(unchecked(c.SP + 88));
		c.S3 = mem.ReadU32(unchecked(c.SP + 84));
		c.S2 = mem.ReadU32(unchecked(c.SP + 80));
		c.S1 = mem.ReadU32(unchecked(c.SP + 76));
		c.S0 = mem.ReadU32(unchecked(c.SP + 72));
		c.SP = c.SP + 96;
        }

        /// <summary>
        /// Takes an entity address in A0 and, when its halfword +44 is zero, first runs
        /// InitializeEntity_lib. It fills fields from tables and from the entity 188 bytes before
        /// it (A1), and destroys the entity in A0 when that earlier entity's halfword +38 is not
        /// 74.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFleaArmorAttackHitbox_lib(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 24;
		mem.WriteU32(unchecked(c.SP + 16), c.S0);
		// S0 keeps the entity pointer across calls, because A0 is reused for arguments.
		c.S0 = c.A0;
		mem.WriteU32(unchecked(c.SP + 20), c.RA);
		c.V0 = mem.ReadU16(unchecked(c.S0 + 44));
		if (c.V0 == 0) {
			c.A0 = 2149056512;
			c.A0 = c.A0 + 2504;
			c.RA = 2149384436;
			InitializeEntity_lib(c, m);
		}
		// S0-102 is byte +86 of the entity at S0-188. A value of 9 gives index 1 (9-8), and any
		// other value gives index 0.
		c.A0 = mem.ReadU8(unchecked(c.S0 - 102));
		c.V0 = 9;
		c.V1 = c.A0 & 255;
		if (c.V1 != c.V0) {
			c.A1 = c.S0 - 188;
			c.A0 = 0;
		} else {
			c.A1 = c.S0 - 188;
			c.A0 = c.A0 - 8;
		}
		c.V1 = c.A0 & 255;
		// Index times 4 is the table stride. Index 0 reads halfwords at 11732/11734 and bytes at
		// 11740/11742 past 2149056512, and index 1 reads 11736/11738 and 11744/11746.
		c.V1 = c.V1 << 2;
		c.At = 2149056512;
		c.At = c.At + c.V1;
		c.V0 = mem.ReadU16(unchecked(c.At + 11732));
		mem.WriteU16(unchecked(c.S0 + 16), unchecked((ushort)(c.V0)));
		c.At = 2149056512;
		c.At = c.At + c.V1;
		c.V0 = mem.ReadU16(unchecked(c.At + 11734));
		mem.WriteU16(unchecked(c.S0 + 18), unchecked((ushort)(c.V0)));
		c.At = 2149056512;
		c.At = c.At + c.V1;
		c.V0 = mem.ReadU8(unchecked(c.At + 11740));
		mem.WriteU8(unchecked(c.S0 + 70), unchecked((byte)(c.V0)));
		c.At = 2149056512;
		c.At = c.At + c.V1;
		c.V0 = mem.ReadU8(unchecked(c.At + 11742));
		mem.WriteU8(unchecked(c.S0 + 71), unchecked((byte)(c.V0)));
		// Copies halfwords +20, +60, +2 and +6 from the earlier entity.
		c.V0 = mem.ReadU16(unchecked(c.A1 + 20));
		mem.WriteU16(unchecked(c.S0 + 20), unchecked((ushort)(c.V0)));
		c.V0 = mem.ReadU16(unchecked(c.A1 + 60));
		mem.WriteU16(unchecked(c.S0 + 60), unchecked((ushort)(c.V0)));
		c.V0 = mem.ReadU16(unchecked(c.A1 + 2));
		mem.WriteU16(unchecked(c.S0 + 2), unchecked((ushort)(c.V0)));
		c.V0 = mem.ReadU16(unchecked(c.A1 + 6));
		mem.WriteU16(unchecked(c.S0 + 6), unchecked((ushort)(c.V0)));
		c.V1 = mem.ReadU16(unchecked(c.A1 + 38));
		c.V0 = 74;
		if (c.V1 != c.V0) {
			c.A0 = c.S0;
			c.RA = 2149384628;
			DestroyEntity_lib(c, m);
		}
		c.RA = mem.ReadU32(unchecked(c.SP + 20));
		c.S0 = mem.ReadU32(unchecked(c.SP + 16));
		c.SP = c.SP + 24;
        }

        /// <summary>
        /// Probes a chain of points starting from halfwords +2 and +6 of the object, and only when
        /// that object's word +12 is negative. A0 points at pairs of 16-bit offsets, and the low 16
        /// bits of A1 give the pair count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollisionY_lib(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.V1 = c.A1;
		c.A1 = 2147942400;
		c.A1 = mem.ReadU32(unchecked(c.A1 - 15432));
		c.SP = c.SP - 80;
		mem.WriteU32(unchecked(c.SP + 76), c.RA);
		mem.WriteU32(unchecked(c.SP + 72), c.S4);
		mem.WriteU32(unchecked(c.SP + 68), c.S3);
		mem.WriteU32(unchecked(c.SP + 64), c.S2);
		mem.WriteU32(unchecked(c.SP + 60), c.S1);
		mem.WriteU32(unchecked(c.SP + 56), c.S0);
		c.V0 = mem.ReadU32(unchecked(c.A1 + 12));
		if ((int)c.V0 >= 0) {
			c.S0 = c.A0;
		} else {
			c.S0 = c.A0;
			// Sign-extends the low half of the count, so a zero or negative count skips the loop.
			c.V0 = c.V1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = mem.ReadU16(unchecked(c.A1 + 2));
			c.S2 = mem.ReadU16(unchecked(c.A1 + 6));
			if ((int)c.V0 <= 0) {
				c.S3 = 0;
			} else {
				c.S3 = 0;
				c.S4 = c.V0;
				do {
					Poll(c, m);
					c.A0 = mem.ReadU16(unchecked(c.S0 + 0));
					c.S0 = c.S0 + 2;
					// SP+16 is the result buffer the probe routine fills, and A3 is passed as 0.
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.A1 = mem.ReadU16(unchecked(c.S0 + 0));
					c.V0 = 2147745792;
					// The probe routine is called through a function pointer that is reloaded from
					// 2147745792-14404 on every pass.
					c.V0 = mem.ReadU32(unchecked(c.V0 - 14404));
					// Each pair is added to the previous point, not to the start. With a start y
					// of 100 and pairs (0,10) then (0,5), the probes land at y 110 and then 115.
					c.A0 = c.S1 + c.A0;
					c.S1 = c.A0;
					c.A1 = c.S2 + c.A1;
					c.S2 = c.A1;
					c.A0 = c.A0 << 16;
					c.A1 = c.A1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149384796;
					Call(c, m, c.V0);
					c.V0 = mem.ReadU32(unchecked(c.SP + 16));
					c.V0 = c.V0 & 1;
					// A set bit 0 in the first buffer word is a hit. The halfword at SP+48 (buffer
					// offset 32) is added to the object's halfword +6, and the loop stops without
					// probing the remaining pairs.
					if (c.V0 == 0) {
						c.S0 = c.S0 + 2;
					} else {
						c.S0 = c.S0 + 2;
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(unchecked(c.V0 - 15432));
						c.A0 = mem.ReadU16(unchecked(c.SP + 48));
						c.V1 = mem.ReadU16(unchecked(c.V0 + 6));
						c.V1 = c.V1 + c.A0;
						mem.WriteU16(unchecked(c.V0 + 6), unchecked((ushort)(c.V1)));
						break;
					}
					// The counter is sign-extended to 16 bits before the signed comparison with
					// the count.
					c.V0 = c.S3 + 1;
					c.S3 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < (int)c.S4 ? 1u : 0u;
				} while (c.V0 != 0);
			}
		}
		c.RA = mem.ReadU32(unchecked(c.SP + 76));
		c.S4 = mem.ReadU32(unchecked(c.SP + 72));
		c.S3 = mem.ReadU32(unchecked(c.SP + 68));
		c.S2 = mem.ReadU32(unchecked(c.SP + 64));
		c.S1 = mem.ReadU32(unchecked(c.SP + 60));
		c.S0 = mem.ReadU32(unchecked(c.SP + 56));
		c.SP = c.SP + 80;
        }

        /// <summary>
        /// Calls the routine at 2149329316, keeps bit 0 of its result and writes the inverse to
        /// halfword +20 of the object. A result of 1 stores 0, while 0 or 2 stores 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateFacingDirection_lib(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 24;
		mem.WriteU32(unchecked(c.SP + 16), c.RA);
		c.RA = 2149384928;
		Call(c, m, 2149329316);
		c.V0 = c.V0 & 1;
		c.V1 = 2147942400;
		c.V1 = mem.ReadU32(unchecked(c.V1 - 15432));
		c.V0 = c.V0 ^ 1;
		mem.WriteU16(unchecked(c.V1 + 20), unchecked((ushort)(c.V0)));
		c.RA = mem.ReadU32(unchecked(c.SP + 16));
		c.SP = c.SP + 24;
        }

    }
}
