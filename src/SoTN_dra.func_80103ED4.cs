using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;    

namespace Recompiled
{
    public static unsafe partial class SoTN_dra
    {
        /// <summary>
        /// Advances the memory card save by one step per call. The state is the word at 0x80137E4C,
        /// the retry count is at 0x80137E50, and 0x80137E54 is a flag that func_801042C4 clears.
        /// SP+24 holds the path built by MakeMemcardPath_dra.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80103ED4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
		c.V1 = 0x80130000u;
		c.V1 = mem.ReadU32(c.V1 + 0x7E4Cu);
		c.SP = c.SP - 72;
		mem.WriteU32(c.SP + 64, c.RA);
		mem.WriteU32(c.SP + 60, c.S1);
		// Only states 0 to 6 go through the table. Once 7, 8, 9 or 10 is written, every later call
		// returns here and the value stays as the final result.
		c.V0 = c.V1 < 7u ? 1u : 0u;
		mem.WriteU32(c.SP + 56, c.S0);
		if (c.V0 == 0u) {
			goto __x_L3;
		}
		c.V0 = c.V1 << 2;
		c.At = 0x800E0000u;
		c.At += c.V0;
		c.V0 = mem.ReadU32(c.At - 0x3240u);
		// The table at 0x800DCDC0 is indexed by state * 4. An entry not listed below is run
		// through Dispatcher.Call and the function returns.
		switch (c.V0) { // switch-jr
			case 0x80103F10u: goto __x_L5; // jumptable case
			case 0x80103F34u: goto __x_L6; // jumptable case
			case 0x80103FD8u: goto __x_L7; // jumptable case
			case 0x801040A4u: goto __x_L8; // jumptable case
			case 0x80104124u: goto __x_L10; // jumptable case
			case 0x80104208u: goto __x_L11; // jumptable case
			case 0x80104264u: goto __x_L3; // jumptable case
			default: Dispatcher.Call(c, m, c.V0); return;
		}
		__x_L5:
		c.RA = 0x80103F18u;
		MemcardInit_dra(c, m);
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		// A count of 4 allows five failures. Each failure decrements it, and the step gives up
		// only when it reaches -1 (4, 3, 2, 1, 0, -1).
		c.V1 = 4u;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V1);
		c.V0 = c.V0 + 1;
		__x_L9:
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E4Cu, c.V0);
		__x_L3:
		c.RA = mem.ReadU32(c.SP + 64);
		c.S1 = mem.ReadU32(c.SP + 60);
		c.S0 = mem.ReadU32(c.SP + 56);
		c.SP = c.SP + 72;
		return;
		__x_L6:
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A1 = 0u;
		c.RA = 0x80103F44u;
		func_800E9880_dra(c, m);
		c.V1 = c.V0;
		// 0 means the call has not finished. The state is left unchanged, so the next call polls
		// again.
		if (c.V1 == 0u) {
			c.A0 = 0xFFFFFFFFu;
			goto __x_L3;
		}
		c.A0 = 0xFFFFFFFFu;
		if (c.V1 != c.A0) {
			goto __x_L31;
		}
		c.V0 = 0xFFFFFFFDu;
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E50u);
		c.V0 = c.V0 - 1;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V0);
		// A failure that leaves the count at 0 or above returns without changing the state, so the
		// same step is retried.
		if (c.V0 != c.V1) {
			c.V0 = 7u;
			goto __x_L3;
		}
		c.V0 = 7u;
		goto __x_L9;
		__x_L31:
		c.V0 = 0xFFFFFFFDu;
		if (c.V1 != c.V0) {
			goto __x_L264;
		}
		c.V0 = 0xFFFFFFFEu;
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E50u);
		c.V0 = c.V0 - 1;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V0);
		if (c.V0 != c.A0) {
			c.V0 = 8u;
			goto __x_L3;
		}
		c.V0 = 8u;
		goto __x_L9;
		__x_L264:
		c.V0 = 0xFFFFFFFEu;
		// -2 ends at once with 9 and does not use the retry count.
		if (c.V1 == c.V0) {
			c.V0 = 9u;
			goto __x_L9;
		}
		// Any other result initialises the card again and moves to the next state.
		c.RA = 0x80103FC8u;
		MemcardInit_dra(c, m);
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.V0 = c.V0 + 1;
		goto __x_L9;
		__x_L7:
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A1 = 0u;
		c.RA = 0x80103FE8u;
		MemcardParse_dra(c, m);
		// A negative parse result retries this state on the next call. The retry count is not
		// touched.
		if ((int)c.V0 < 0) {
			c.V0 = 10u;
			goto __x_L3;
		}
		c.V0 = 10u;
		c.V1 = 0x80070000u;
		c.V1 = mem.ReadU32(c.V1 - 0x3C88u);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V0);
		// A negative slot index at 0x8006C378 means no slot is chosen yet, so the state goes to
		// state + 1 to search for one. When a slot is already set, the search is skipped and the
		// state goes to state + 2.
		if ((int)c.V1 >= 0) {
			goto __x_L34;
		}
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.V0 = c.V0 + 1;
		goto __x_L9;
		__x_L34:
		c.V1 = 0x80130000u;
		c.V1 = mem.ReadU32(c.V1 + 0x7E54u);
		c.V0 = 2u;
		c.S1 = 0u;
		// Only when the flag is 2, slots 0 to 14 are scanned for an existing save. If none is
		// found and the free block count is 0, the flag becomes 3.
		if (c.V1 != c.V0) {
			goto __x_L36;
		}
		c.A0 = c.SP + 24;
		__x_L39:
        Interrupts.Poll(c, m);
		c.A1 = c.S1;
		c.RA = 0x80104028u;
		MakeMemcardPath_dra(c, m);
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A1 = c.SP + 24;
		c.A2 = 0u;
		c.RA = 0x8010403Cu;
		MemcardDetectSave_dra(c, m);
		if (c.V0 != 0u) {
			c.V0 = 15u;
			goto __x_L37;
		}
		c.V0 = 15u;
		c.S1 = c.S1 + 1;
		c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
		if (c.V0 != 0u) {
			c.A0 = c.SP + 24;
			goto __x_L39;
		}
		c.A0 = c.SP + 24;
		c.V0 = 15u;
		__x_L37:
		if (c.S1 != c.V0) {
			goto __x_L36;
		}
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.RA = 0x80104070u;
		GetMemcardFreeBlockCount_dra(c, m);
		if (c.V0 != 0u) {
			goto __x_L36;
		}
		c.V0 = 3u;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E54u, c.V0);
		__x_L36:
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.V0 = c.V0 + 2;
		goto __x_L9;
		__x_L8:
		c.S1 = 0u;
		c.A0 = c.SP + 24;
		__x_L41:
        Interrupts.Poll(c, m);  
		c.A1 = c.S1;
		c.RA = 0x801040B4u;
		MakeMemcardPath_dra(c, m);
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A1 = c.SP + 24;
		c.A2 = 0u;
		c.RA = 0x801040C8u;
		MemcardDetectSave_dra(c, m);
		// Stops at the first slot from 0 to 14 with no save. If all 15 slots are taken, or no free
		// blocks remain, the save ends with 10.
		if (c.V0 == 0u) {
			c.V0 = 15u;
			goto __x_L40;
		}
		c.V0 = 15u;
		c.S1 = c.S1 + 1;
		c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
		if (c.V0 != 0u) {
			c.A0 = c.SP + 24;
			goto __x_L41;
		}
		c.A0 = c.SP + 24;
		c.V0 = 15u;
		__x_L40:
		if (c.S1 == c.V0) {
			c.V0 = 10u;
			goto __x_L9;
		}
		c.V0 = 10u;
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.RA = 0x801040FCu;
		GetMemcardFreeBlockCount_dra(c, m);
		if (c.V0 != 0u) {
			goto __x_L43;
		}
		c.V0 = 10u;
		goto __x_L9;
		__x_L43:
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.At = 0x80070000u;
		// The chosen slot is kept for the write step and for later calls.
		mem.WriteU32(c.At - 0x3C88u, c.S1);
		c.V0 = c.V0 + 1;
		goto __x_L9;
		__x_L10:
		c.A1 = 0x80070000u;
		c.A1 = mem.ReadU32(c.A1 - 0x3C88u);
		c.A0 = c.SP + 24;
		c.RA = 0x80104134u;
		MakeMemcardPath_dra(c, m);
		c.A1 = c.SP + 24;
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A2 = 0u;
		c.RA = 0x80104148u;
		MemcardDetectSave_dra(c, m);
		c.V1 = 1u;
		// A result of 1 means the file already exists and S1 stays 0. Otherwise S1 is 1 and at
		// least one free block is required. S1 is passed as the sixth argument of
		// MemcardWriteFile_dra.
		if (c.V0 != c.V1) {
			goto __x_L12;
		}
		c.S1 = 0u;
		goto __x_L13;
		__x_L12:
		c.S1 = 0u;
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.S1 = 1u;
		c.RA = 0x80104164u;
		GetMemcardFreeBlockCount_dra(c, m);
		if (c.V0 == 0u) {
			c.V0 = 10u;
			goto __x_L9;
		}
		c.V0 = 10u;
		__x_L13:
		c.RA = 0x80104174u;
		SoTN_main.rand(c, m);
		c.S0 = 0x80080000u;
		c.S0 = c.S0 - 0x101Cu;
		c.A0 = c.S0;
		c.A1 = 0x80070000u;
		c.A1 = mem.ReadU32(c.A1 - 0x3C88u);
		// Only the low four bits of rand are kept, giving a value from 0 to 15.
		c.A2 = c.V0 & 15u;
		c.RA = 0x80104190u;
		StoreSaveData_dra(c, m);
		c.A1 = 0u;
		c.A2 = c.SP + 24;
		c.V0 = 1u;
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.A3 = c.S0;
		// SP+16 and SP+20 carry the fifth and sixth arguments of MemcardWriteFile_dra.
		mem.WriteU32(c.SP + 16, c.V0);
		mem.WriteU32(c.SP + 20, c.S1);
		c.RA = 0x801041B4u;
		MemcardWriteFile_dra(c, m);
		if (c.V0 != 0u) {
			goto __x_L15;
		}
		c.V1 = 0xFFFFFFFFu;
		goto __x_L16;
		__x_L15:
		c.V1 = 0xFFFFFFFFu;
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E50u);
		c.V0 = c.V0 - 1;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V0);
		// A failed write is retried in this state. When the count runs out, the state is reset to
		// 0, so the card is initialised again.
		if (c.V0 != c.V1) {
			goto __x_L3;
		}
		__x_L18:
        Interrupts.Poll(c, m);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E4Cu, 0u);
		goto __x_L3;
		__x_L16:
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.V1 = 10u;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V1);
		c.V0 = c.V0 + 1;
		goto __x_L9;
		__x_L11:
		c.A0 = 0x80090000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7924u);
		c.RA = 0x80104218u;
		MemcardClose_dra(c, m);
		c.V1 = c.V0;
		// 0 from close means the call is still pending.
		if (c.V1 != 0u) {
			goto __x_L20;
		}
		c.V0 = 0xFFFFFFFDu;
		goto __x_L3;
		__x_L20:
		c.V0 = 0xFFFFFFFDu;
		// -3 steps back to the write state until the count runs out, then restarts at state 0. Any
		// other nonzero result sets the state to 6.
		if (c.V1 == c.V0) {
			goto __x_L23;
		}
		c.V0 = 6u;
		goto __x_L9;
		__x_L23:
		c.V0 = 6u;
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E50u);
		c.V1 = 0xFFFFFFFFu;
		c.V0 = c.V0 - 1;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E50u, c.V0);
		if (c.V0 == c.V1) {
			goto __x_L18;
		}
		c.V0 = 0x80130000u;
		c.V0 = mem.ReadU32(c.V0 + 0x7E4Cu);
		c.V0 = c.V0 - 1;
		goto __x_L9;
        }
    /// <summary>
    /// Frees the three primitive sets whose indices func_801042C4 stores at 0x80137E40, 0x80137E44
    /// and 0x80137E48. Both functions must name the same three words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8010427C(CpuContext c, IMemory m)
    {
            var mem = (PSMemory)m;
		c.A0 = 0x80130000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7E40u);
		c.SP = c.SP - 24;
		mem.WriteU32(c.SP + 16, c.RA);
		c.RA = 0x80104294u;
		FreePrimitives(c, m);
		c.A0 = 0x80130000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7E44u);
		c.RA = 0x801042A4u;
		FreePrimitives(c, m);
		c.A0 = 0x80130000u;
		c.A0 = mem.ReadU32(c.A0 + 0x7E48u);
		c.RA = 0x801042B4u;
		FreePrimitives(c, m);
		c.RA = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		return;
        }
#if false // Left out of the build (see README): needs func_80103EAC, which nothing defines
    /// <summary>
    /// Prepares the save screen. The argument is kept in S6 and stored at 0x80137EE0. A value of 1
    /// adds two more func_800EA5E4 calls, and the argument is added to 0x1F1 for one primitive
    /// field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801042C4(CpuContext c, IMemory m)
    {
            var mem = (PSMemory)m;
		c.SP = c.SP - 64;
		mem.WriteU32(c.SP + 56, c.S6);
		c.S6 = c.A0;
		mem.WriteU32(c.SP + 60, c.RA);
		mem.WriteU32(c.SP + 52, c.S5);
		mem.WriteU32(c.SP + 48, c.S4);
		mem.WriteU32(c.SP + 44, c.S3);
		mem.WriteU32(c.SP + 40, c.S2);
		mem.WriteU32(c.SP + 36, c.S1);
		mem.WriteU32(c.SP + 32, c.S0);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7EE0u, c.S6);
		c.At = 0x80090000u;
		mem.WriteU32(c.At + 0x7C98u, 0u);
		c.A0 = 0x18u;
		c.RA = 0x80104304u;
		func_800EA5E4(c, m);
		c.S0 = 1u;
		if (c.S6 == c.S0) {
			c.A0 = 0x19u;
			c.RA = 0x80104318u;
			func_800EA5E4(c, m);
			c.A0 = 0x401Eu;
			c.RA = 0x80104320u;
			func_800EA5E4(c, m);
		}
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x79BCu, 0u);
		c.At = 0x80130000u;
		// Clears the flag that func_80103ED4 tests for 2 and sets to 3.
		mem.WriteU32(c.At + 0x7E54u, 0u);
		c.A0 = 0xAu;
		c.RA = 0x80104338u;
		PlaySfx(c, m);
		c.At = 0x80090000u;
		mem.WriteU32(c.At + 0x7928u, c.S0);
		c.S0 = 0u;
		c.RA = 0x80104348u;
		func_80103EAC(c, m);
		// This 1 is the first argument of the AllocPrimitives call further down. Nothing in
		// between writes A0.
		c.A0 = 1u;
		c.V0 = 0x80090000u;
		c.V0 = mem.ReadU32(c.V0 + 0x74A0u);
		c.V1 = 0x100u;
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79CCu, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79CAu, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79C8u, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79C4u, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79C2u, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU16(c.At + 0x79C0u, (ushort)0);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x79D4u, 0u);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x79D0u, 0u);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x79D8u, c.V1);
		// Bit 5 of the word at 0x800974A0 gives 8 + 16 = 24 when set and 8 when clear.
		c.V0 = c.V0 & 32u;
		c.V0 = (uint)((int)c.V0 >> 1);
		c.V0 = c.V0 + 8;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x79B8u, c.V0);
		c.A1 = 4u;
		c.RA = 0x801043BCu;
		AllocPrimitives(c, m);
		// Turns a primitive index into an address with 52 bytes per entry: idx * 3 * 4 + idx = 13
		// * idx, then * 4. For example, index 3 gives 0x80086FEC + 156 = 0x80087088.
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.A0 = 0x80080000u;
		c.A0 = c.A0 + 0x6FECu;
		c.A1 = c.V1 + c.A0;
		c.T1 = 0x80u;
		c.T0 = 0x20u;
		c.A0 = 0x10u;
		c.A3 = 8u;
		c.A2 = 0x1EBu;
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E48u, c.V0);
		c.V0 = c.S0 & 1u;
		__x_L45:
        Interrupts.Poll(c, m);
		// Places the four entries on a 2 x 2 grid. The halfword at +8 is (i & 1) * 128 and the
		// halfword at +10 is (i / 2) * 216 (7, 28 - 1 = 27, * 8). Entry 3 gets 128 and 216.
		c.V0 = c.V0 << 7;
		c.V1 = c.S0 >> 31;
		c.V1 = c.S0 + c.V1;
		c.V1 = (uint)((int)c.V1 >> 1);
		mem.WriteU16(c.A1 + 8, (ushort)c.V0);
		c.V0 = c.V1 << 3;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 3;
		mem.WriteU16(c.A1 + 10, (ushort)c.V0);
		// Bit 5 of 0x800974A0 chooses which pair receives bytes 16, 16, 8 at +4 to +6. When it is
		// set, entries 2 and 3 get them; when it is clear, entries 0 and 1 do.
		c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
		mem.WriteU8(c.A1 + 12, (byte)c.T1);
		if (c.V0 == 0u) {
			goto __x_L44;
		}
		mem.WriteU8(c.A1 + 13, (byte)c.T0);
		c.V0 = 0x80090000u;
		c.V0 = mem.ReadU32(c.V0 + 0x74A0u);
		c.V0 = c.V0 & 32u;
		if (c.V0 != 0u) {
			c.S0 = c.S0 + 1;
		}
		else {
			goto __x_L46;
		}
		goto __x_L48;
		__x_L44:
		mem.WriteU8(c.A1 + 13, (byte)c.T0);
		c.V0 = 0x80090000u;
		c.V0 = mem.ReadU32(c.V0 + 0x74A0u);
		c.V0 = c.V0 & 32u;
		if (c.V0 == 0u) {
			goto __x_L47;
		}
		__x_L46:
		mem.WriteU8(c.A1 + 5, (byte)c.A0);
		mem.WriteU8(c.A1 + 4, (byte)c.A0);
		mem.WriteU8(c.A1 + 6, (byte)c.A3);
		__x_L47:
		c.S0 = c.S0 + 1;
		__x_L48:
		c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
		mem.WriteU16(c.A1 + 38, (ushort)c.A2);
		mem.WriteU16(c.A1 + 50, (ushort)0);
		// The loop counts to four instead of testing the link at offset 0, so the allocated set
		// must have at least four entries.
		c.A1 = mem.ReadU32(c.A1);
		if (c.V0 != 0u) {
			goto __x_L49;
		}
		goto __x_L51;
		__x_L49:
		c.V0 = c.S0 & 1u;
		goto __x_L45;
		__x_L51:
		c.V0 = c.S0 & 1u;
		// Runs 24 times. Each 12-byte entry at 0x800933A0 holds three pointers to short triples.
		// Their x, y and z values are summed into 32-bit words at SP+16 to SP+24. VectorNormalS
		// then writes the direction of that sum as shorts to 0x80137D40 + i * 8. The three words
		// at 0x80137B20 + i * 16 are cleared.
		c.S0 = 0u;
		c.S5 = 0x80090000u;
		c.S5 = c.S5 + 0x33A0u;
		c.S2 = c.S5 + 8;
		c.S1 = c.S5;
		c.S4 = 0u;
		c.S3 = 0u;
		c.A0 = c.SP + 16;
		__x_L53:
        Interrupts.Poll(c, m);
		c.V0 = c.S0 << 3;
		c.A1 = 0x80130000u;
		c.A1 = c.A1 + 0x7D40u;
		c.A1 = c.V0 + c.A1;
		c.A3 = c.S5 + 4;
		c.A3 = c.S4 + c.A3;
		c.S4 = c.S4 + 12;
		c.V0 = 0x80130000u;
		c.V0 = c.V0 + 0x7B20u;
		c.V0 = c.S3 + c.V0;
		mem.WriteU32(c.V0 + 8, 0u);
		mem.WriteU32(c.V0 + 4, 0u);
		c.At = 0x80130000u;
		c.At = c.At + c.S3;
		mem.WriteU32(c.At + 0x7B20u, 0u);
		c.S3 = c.S3 + 16;
		c.S0 = c.S0 + 1;
		c.V0 = mem.ReadU32(c.S1);
		c.V1 = mem.ReadU32(c.A3);
		c.A2 = mem.ReadU32(c.S2);
		c.V0 = (uint)(short)mem.ReadU16(c.V0);
		c.V1 = (uint)(short)mem.ReadU16(c.V1);
		c.A2 = (uint)(short)mem.ReadU16(c.A2);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = mem.ReadU32(c.S1);
		c.V1 = mem.ReadU32(c.A3);
		c.A2 = mem.ReadU32(c.S2);
		c.V0 = (uint)(short)mem.ReadU16(c.V0+2);
		c.V1 = (uint)(short)mem.ReadU16(c.V1+2);
		c.A2 = (uint)(short)mem.ReadU16(c.A2+2);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 20, c.V0);
		c.A2 = mem.ReadU32(c.S2);
		c.S2 = c.S2 + 12;
		c.V0 = mem.ReadU32(c.S1);
		c.S1 = c.S1 + 12;
		c.V1 = mem.ReadU32(c.A3);
		c.V0 = (uint)(short)mem.ReadU16(c.V0+4);
		c.V1 = (uint)(short)mem.ReadU16(c.V1+4);
		c.A2 = (uint)(short)mem.ReadU16(c.A2+4);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 24, c.V0);
		c.RA = 0x80104574u;
		SoTN_main.VectorNormalS(c, m);
		c.V0 = (uint)((int)c.S0 < 24 ? 1 : 0);
		if (c.V0 != 0u) {
			c.A0 = c.SP + 16;
			goto __x_L53;
		}
		c.A0 = c.SP + 16;
		// Does the same for 20 entries from 0x80093210. It writes to 0x80137CA0 + i * 8 and clears
		// 0x801379E0 + i * 16.
		c.S0 = 0u;
		c.S5 = 0x80090000u;
		c.S5 = c.S5 + 0x3210u;
		c.S2 = c.S5 + 8;
		c.S1 = c.S5;
		c.S4 = 0u;
		c.S3 = 0u;
		__x_L55:
        Interrupts.Poll(c, m);
		c.V0 = c.S0 << 3;
		c.A1 = 0x80130000u;
		c.A1 = c.A1 + 0x7CA0u;
		c.A1 = c.V0 + c.A1;
		c.A3 = c.S5 + 4;
		c.A3 = c.S4 + c.A3;
		c.S4 = c.S4 + 12;
		c.V0 = 0x80130000u;
		c.V0 = c.V0 + 0x79E0u;
		c.V0 = c.S3 + c.V0;
		mem.WriteU32(c.V0 + 8, 0u);
		mem.WriteU32(c.V0 + 4, 0u);
		c.At = 0x80130000u;
		c.At = c.At + c.S3;
		mem.WriteU32(c.At + 0x79E0u, 0u);
		c.S3 = c.S3 + 16;
		c.S0 = c.S0 + 1;
		c.V0 = mem.ReadU32(c.S1);
		c.V1 = mem.ReadU32(c.A3);
		c.A2 = mem.ReadU32(c.S2);
		c.V0 = (uint)(short)mem.ReadU16(c.V0);
		c.V1 = (uint)(short)mem.ReadU16(c.V1);
		c.A2 = (uint)(short)mem.ReadU16(c.A2);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = mem.ReadU32(c.S1);
		c.V1 = mem.ReadU32(c.A3);
		c.A2 = mem.ReadU32(c.S2);
		c.V0 = (uint)(short)mem.ReadU16(c.V0+2);
		c.V1 = (uint)(short)mem.ReadU16(c.V1+2);
		c.A2 = (uint)(short)mem.ReadU16(c.A2+2);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 20, c.V0);
		c.A2 = mem.ReadU32(c.S2);
		c.S2 = c.S2 + 12;
		c.V0 = mem.ReadU32(c.S1);
		c.S1 = c.S1 + 12;
		c.V1 = mem.ReadU32(c.A3);
		c.V0 = (uint)(short)mem.ReadU16(c.V0+4);
		c.V1 = (uint)(short)mem.ReadU16(c.V1+4);
		c.A2 = (uint)(short)mem.ReadU16(c.A2+4);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + c.A2;
		mem.WriteU32(c.SP + 24, c.V0);
		c.RA = 0x80104658u;
		SoTN_main.VectorNormalS(c, m);
		c.V0 = (uint)((int)c.S0 < 20 ? 1 : 0);
		if (c.V0 != 0u) {
			c.A0 = c.SP + 16;
			goto __x_L55;
		}
		c.A0 = c.SP + 16;
		// Sets the projection distance to 256.
		c.A0 = 0x100u;
		c.RA = 0x8010466Cu;
		SoTN_main.SetGeomScreen(c, m);
		c.A0 = 5u;
		c.A1 = 0x18u;
		c.RA = 0x80104678u;
		AllocPrimitives(c, m);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E40u, c.V0);
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000u;
		c.V0 = c.V0 + 0x6FECu;
		c.A1 = c.V1 + c.V0;
		// These two loops walk the link at offset 0 and stop at a zero link.
		if (c.A1 == 0u) {
			c.T2 = 0xDBu;
			goto __x_L57;
		}
		c.T2 = 0xDBu;
		c.T1 = 0xA8u;
		c.T0 = 0xBCu;
		c.V0 = 0xDEu;
		c.A3 = 0xFAu;
		c.A2 = 0x1Bu;
		// The halfword at +14 is 0x1F1 plus the argument, so an argument of 1 gives 0x1F2.
		c.A0 = c.S6 + 0x1F1u;
		c.V1 = 8u;
		__x_L58:
        Interrupts.Poll(c, m);
		mem.WriteU8(c.A1 + 12, (byte)c.T2);
		mem.WriteU8(c.A1 + 13, (byte)c.T1);
		mem.WriteU8(c.A1 + 24, (byte)c.T0);
		mem.WriteU8(c.A1 + 25, (byte)c.V0);
		mem.WriteU8(c.A1 + 36, (byte)c.A3);
		mem.WriteU8(c.A1 + 37, (byte)c.V0);
		mem.WriteU16(c.A1 + 26, (ushort)c.A2);
		mem.WriteU16(c.A1 + 14, (ushort)c.A0);
		mem.WriteU16(c.A1 + 50, (ushort)c.V1);
		c.A1 = mem.ReadU32(c.A1);
		if (c.A1 != 0u) {
			goto __x_L58;
		}
		__x_L57:
		c.A0 = 2u;
		c.A1 = 0x12u;
		c.RA = 0x80104704u;
		AllocPrimitives(c, m);
		c.At = 0x80130000u;
		mem.WriteU32(c.At + 0x7E44u, c.V0);
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000u;
		c.V0 = c.V0 + 0x6FECu;
		c.A1 = c.V1 + c.V0;
		if (c.A1 == 0u) {
			c.V0 = 0xFFu;
			goto __x_L59;
		}
		c.V0 = 0xFFu;
		c.V1 = 8u;
		__x_L60:
        Interrupts.Poll(c, m);
		mem.WriteU8(c.A1 + 4, (byte)c.V0);
		mem.WriteU8(c.A1 + 5, (byte)c.V0);
		mem.WriteU8(c.A1 + 6, (byte)c.V0);
		mem.WriteU8(c.A1 + 16, (byte)c.V0);
		mem.WriteU8(c.A1 + 17, (byte)c.V0);
		mem.WriteU8(c.A1 + 18, (byte)c.V0);
		mem.WriteU16(c.A1 + 50, (ushort)c.V1);
		c.A1 = mem.ReadU32(c.A1);
		if (c.A1 != 0u) {
			goto __x_L60;
		}
		__x_L59:
		c.RA = mem.ReadU32(c.SP + 60);
		c.S6 = mem.ReadU32(c.SP + 56);
		c.S5 = mem.ReadU32(c.SP + 52);
		c.S4 = mem.ReadU32(c.SP + 48);
		c.S3 = mem.ReadU32(c.SP + 44);
		c.S2 = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 64;
        return;
    }
#endif
    }
}
