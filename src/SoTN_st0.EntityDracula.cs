/*
 * Runs one update of the entity whose base address arrives in A0 and stays in S1 for every helper.
 * It saves S0–S4 and RA in a 40-byte stack frame. It then handles a forced switch to step 8 and
 * calls keyed by the byte at +0x48, and dispatches on the step halfword at +0x2C. Each step
 * handler reads its own substep halfword at +0x2E and moves it on through SetSubStep_st0,
 * SetStep_st0 or EntityDraculaNextSubStep, so the work of a step is spread over many calls. Steps
 * 6 and 8 pick their substep handler from tables of code addresses. Several steps share the
 * countdown halfword at +0x8C and the node list whose head step 0 stores at +0xAC.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_st0
	{
		/// <summary>
		/// Recompiled update routine of the Dracula entity in stage st0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityDracula(CpuContext c, IMemory m)
		{
			// p is m cast to PSMemory; the explicit cast throws if another IMemory type is passed
			// in.
			PSMemory p = (PSMemory)m;
			// Reserves a 40-byte frame that holds S0–S4 and RA at SP+16 through SP+36, restored at
			// the end, because the step helpers overwrite S0, S2, S3 and S4.
			c.SP = c.SP - 40u;
			p.WriteU32(c.SP + 20u, c.S1);
			// S1 holds the entity base address for this method and every helper below; all +offset
			// fields are relative to it.
			c.S1 = c.A0;
			p.WriteU32(c.SP + 36u, c.RA);
			p.WriteU32(c.SP + 32u, c.S4);
			p.WriteU32(c.SP + 28u, c.S3);
			p.WriteU32(c.SP + 24u, c.S2);
			p.WriteU32(c.SP + 16u, c.S0);
			// When bit 256 of the flag word at +0x34 is set and the step is below 8, +0x3C and
			// +0xF8 are cleared and the entity is moved to step 8; step values of 8 and above skip
			// this.
			c.V0 = p.ReadU32(c.S1 + 0x34u);
			c.V0 = c.V0 & 256;
			// S2, S3 and S0 hold the constants 1, 2 and 3 that the byte at +0x48 is compared
			// against below.
			c.S2 = 0x1;
			if (c.V0 != 0u) {
				c.V0 = p.ReadU16(c.S1 + 0x2Cu);
				c.V0 = c.V0 < 8 ? 1u : 0u;
				c.A0 = 0x8;
				if (c.V0 != 0u) {
					p.WriteU16(c.S1 + 0x3Cu, 0x0);
					p.WriteU16(c.S1 + 0xF8u, 0x0);
					c.RA = 0x801AC5B8;
					SetStep_st0(c, m);
				}
			}

			// A byte value of 1, 2 or 3 calls through the function pointer stored at 0x8003C7DC,
			// with A0 set to 0x85B, 0x85C or 0x85D. The byte is read again after each call, so a
			// change made by the callee decides the next test.
			c.V0 = p.ReadU8(c.S1 + 0x48u);
			c.S3 = 0x2;
			if (c.V0 == c.S2) {
				c.V0 = 0x80040000;
				c.V0 = p.ReadU32(c.V0 - 0x3824u);
				c.A0 = 0x85B;
				c.RA = 0x801AC5DC;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = p.ReadU8(c.S1 + 0x48u);
			}
			c.S0 = 0x3;
			// If the first branch was skipped, V0 still holds the byte from the first read.
			if (c.V0 == c.S3) {
				c.V0 = 0x80040000;
				c.V0 = p.ReadU32(c.V0 - 0x3824u);
				c.A0 = 0x85C;
				c.RA = 0x801AC600;
				Dispatcher.Call(c, m, c.V0);
			}
			c.V0 = p.ReadU8(c.S1 + 0x48u);
			if (c.V0 == c.S0) {
				c.V0 = 0x80040000;
				c.V0 = p.ReadU32(c.V0 - 0x3824u);
				c.A0 = 0x85D;
				c.RA = 0x801AC624;
				Dispatcher.Call(c, m, c.V0);
			}

			// Step 1 and unknown steps do nothing here, and step 2 moves straight on to step 3.
			c.V1 = p.ReadU16(c.S1 + 0x2Cu);
			switch (c.V1) {
				case 0:
					c.V0 = 1;
					EntityDraculaInit(c, m, p);
					break;
				case 1:
					c.V0 = 1;
					break;
				case 2:
					c.V0 = 0;
					c.A0 = 0x3;
					c.RA = 0x801AC780;
					SetStep_st0(c, m);
					break;
				case 3:
					c.V0 = 4;
					EntityDraculaStep3(c, m, p);
					break;
				case 4:
					c.V0 = 4;
					EntityDraculaStep4(c, m, p);
					break;
				case 5:
					c.V0 = 1;
					EntityDraculaStep5(c, m, p);
					break;
				case 6:
					c.V0 = 8;
					// Steps 6 and 8 return false after running an unlisted substep address through
					// Dispatcher.Call, and this method then returns at once, before the restore
					// sequence below.
					if (!EntityDraculaStep6(c, m, p)) {
						return;
					}
					break;
				case 7:
					c.V0 = 0;
					EntityDraculaStep7(c, m, p);
					break;
				case 8:
					c.V0 = 255;
					if (!EntityDraculaStep8(c, m, p)) {
						return;
					}
					break;
				case 255:
					c.V0 = 255;
					// Step 255 runs EntityDraculaDebug, which adjusts +0x56 from bits of a global
					// halfword.
					EntityDraculaDebug(c, p);
					break;
				default:
					c.V0 = 255;
					break;
			}

			// Restores the registers saved by the prologue and releases the 40-byte frame.
			c.RA = p.ReadU32(c.SP + 36u);
			c.S4 = p.ReadU32(c.SP + 32u);
			c.S3 = p.ReadU32(c.SP + 28u);
			c.S2 = p.ReadU32(c.SP + 24u);
			c.S1 = p.ReadU32(c.SP + 20u);
			c.S0 = p.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
		}

		/// <summary>
		/// Step 0 initialises the entity from data at 0x801805E0 and sets up the block at +0xBC. It
		/// then asks the function at 0x8003C7E0 for an index that selects the node list. On a
		/// result of -1 the step is reset to 0, so the whole setup runs again on the next call;
		/// otherwise it ends in step 2.
		/// </summary>
		private static void EntityDraculaInit(CpuContext c, IMemory m, PSMemory p)
		{
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x5E0;
			c.RA = 0x801AC6B0;
			InitializeEntity_st0(c, m);
			// A0 = 29 and A1 = S1+0xBC are the arguments for CreateEntityFromCurrentEntity_st0
			// below; the stores in between only use V0, so they stay intact.
			c.A0 = 29;
			c.A1 = c.S1 + 0xBCu;
			c.V0 = 79;
			p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
			c.V0 = 1;
			p.WriteU8(c.S1 + 0xA1u, (byte)c.V0);
			p.WriteU16(c.S1 + 0x3Cu, 0x0);
			p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
			c.RA = 0x801AC6D8;
			CreateEntityFromCurrentEntity_st0(c, m);
			// +0xE0 is +0x24 of the block at +0xBC (0xBC + 0x24 = 0xE0), and it gets the entity's
			// own +0x24 plus one.
			c.V0 = p.ReadU16(c.S1 + 0x24u);
			c.A0 = 4;
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S1 + 0xE0u, (ushort)c.V0);
			c.V0 = 0x80040000;
			c.V0 = p.ReadU32(c.V0 - 0x3820u);
			c.A1 = 128;
			c.RA = 0x801AC6FC;
			Dispatcher.Call(c, m, c.V0);
			// The 16-bit result is sign-extended, so 0xFFFF becomes uint.MaxValue and is treated
			// as failure.
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = c.A0 << 1;
			if (c.A0 == uint.MaxValue) {
				p.WriteU16(c.S1 + 0x2Cu, 0x0);
				return;
			}
			// Turns the index a into an address with 52-byte entries (2a, 3a, 12a, 13a, then 52a)
			// added to 0x80086FEC. Index 2 gives 104, so T1 = 0x80087054.
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 0x6FEC;
			c.T1 = c.V0 + c.V1;
			c.V0 = p.ReadU32(c.S1 + 0x34u);
			c.V1 = 0x800000;
			// Stores the index at +0x64 and the list head at +0xAC, which step 8 reads back, and
			// sets bit 0x800000 in the flag word at +0x34.
			p.WriteU32(c.S1 + 0x64u, c.A0);
			p.WriteU32(c.S1 + 0xACu, c.T1);
			c.V0 = c.V0 | c.V1;
			p.WriteU32(c.S1 + 0x34u, c.V0);
			// T1 still holds the list head, which is where EntityDraculaSetPrimDrawMode starts its
			// walk.
			EntityDraculaSetPrimDrawMode(c, m, p);
			c.A0 = 2;
			c.RA = 0x801AC770;
			SetStep_st0(c, m);
		}

		/// <summary>
		/// Walks the list from T1, writing 8 to the halfword at +0x32 of each node and following
		/// the next pointer in the node's first word until it is zero. The caller must set T1, and
		/// any V0 it set is replaced by 8. Interrupts.Poll runs on each pass.
		/// </summary>
		private static void EntityDraculaSetPrimDrawMode(CpuContext c, IMemory m, PSMemory p)
		{
			c.V0 = 8;
			while (c.T1 != 0u) {
				Interrupts.Poll(c, m);
				p.WriteU16(c.T1 + 0x32u, (ushort)c.V0);
				c.T1 = p.ReadU32(c.T1);
			}
		}

		/// <summary>
		/// Advances the substep halfword at +0x2E by one; 0xFFFF wraps to 0 through the ushort
		/// cast.
		/// </summary>
		private static void EntityDraculaNextSubStep(CpuContext c, PSMemory p)
		{
			c.V0 = p.ReadU16(c.S1 + 0x2Eu);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
		}

		/// <summary>
		/// Sets substep 2 through SetSubStep_st0; shared by steps 3 and 7.
		/// </summary>
		private static void EntityDraculaSubStep2(CpuContext c, IMemory m)
		{
			c.A0 = 2;
			c.RA = 0x801ACBC4;
			SetSubStep_st0(c, m);
		}

		/// <summary>
		/// Runs AnimateEntity_st0 with the animation address the caller already put in A0; a zero
		/// result moves the entity to step 4.
		/// </summary>
		private static void EntityDraculaAnimateToStep4(CpuContext c, IMemory m)
		{
			c.A1 = c.S1;
			c.RA = 0x801ACE08;
			AnimateEntity_st0(c, m);
			if (c.V0 == 0u) {
				EntityDraculaSetStep4(c, m);
			}
		}

		/// <summary>
		/// Sets step 4; used by EntityDraculaAnimateToStep4 and by substep 3 of step 3.
		/// </summary>
		private static void EntityDraculaSetStep4(CpuContext c, IMemory m)
		{
			c.A0 = 4;
			c.RA = 0x801ACE18;
			SetStep_st0(c, m);
		}

		/// <summary>
		/// Step 3 runs substeps 0 to 3, driven by bits 16, 32 and 64 of the global word at
		/// 0x801C257C and by the animations at 0x80180A0C, 0x80180A20 and 0x80180A2C, and finally
		/// enters step 4. Substep 2 also sets bit 256 in that word when its animation returns zero.
		/// </summary>
		private static void EntityDraculaStep3(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			// S4 = 1 is the value that substep 2 stores at 0x8003C744.
			c.S4 = 1;
			switch (c.V1) {
				case 0:
					c.V0 = 0x801C0000;
					c.V0 = p.ReadU32(c.V0 + 0x257Cu);
					c.V0 = c.V0 & 16;
					if (c.V0 != 0u) {
						c.A0 = 1;
						c.RA = 0x801AC7EC;
						SetSubStep_st0(c, m);
					}
					break;
				case 1:
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0xA0C;
					c.A1 = c.S1;
					c.RA = 0x801AC804;
					AnimateEntity_st0(c, m);
					if (c.V0 == 0u) {
						c.V0 = 0x801C0000;
						c.V0 = p.ReadU32(c.V0 + 0x257Cu);
						c.V0 = c.V0 & 32;
						if (c.V0 != 0u) {
							EntityDraculaSubStep2(c, m);
						}
					}
					break;
				case 2:
					c.V0 = 0;
					c.S2 = 2;
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0xA20;
					c.A1 = c.S1;
					c.RA = 0x801AC83C;
					AnimateEntity_st0(c, m);
					if (c.V0 == 0u) {
						c.V0 = 0x801C0000;
						c.V0 = p.ReadU32(c.V0 + 0x257Cu);
						c.V0 = c.V0 | 256;
						c.At = 0x801C0000;
						p.WriteU32(c.At + 0x257Cu, c.V0);
					}
					c.V0 = 0x801C0000;
					c.V0 = p.ReadU32(c.V0 + 0x257Cu);
					c.V0 = c.V0 & 64;
					// Bit 64 stores 1 at 0x8003C744 and selects substep 3; the spawn check below
					// still runs in this same call.
					if (c.V0 != 0u) {
						c.At = 0x80040000;
						p.WriteU32(c.At - 0x38BCu, c.S4);
						c.A0 = 3;
						c.RA = 0x801AC884;
						SetSubStep_st0(c, m);
					}
					// While the word at +0x50 equals 2, each call tries to allocate an entity
					// between 0x8007D858 and 0x8007EFD8. A found entity is created with A0 = 31
					// and gets a copy of +0x14, 24 subtracted from its +6 and 8 from its +2.
					c.V0 = p.ReadU32(c.S1 + 0x50u);
					if (c.V0 == c.S2) {
						c.A0 = 0x80080000;
						c.A0 = c.A0 - 0x27A8;
						c.A1 = c.A0 + 0x1780;
						c.RA = 0x801AC8A4;
						AllocEntity_st0(c, m);
						c.S0 = c.V0;
						c.A0 = 31;
						// A zero from AllocEntity_st0 skips the creation.
						if (c.S0 != 0u) {
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 0x801AC8BC;
							CreateEntityFromEntity_st0(c, m);
							c.V0 = p.ReadU16(c.S1 + 0x14u);
							c.V1 = p.ReadU16(c.S0 + 6u);
							p.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
							c.V0 = p.ReadU16(c.S0 + 2u);
							c.V1 = c.V1 - 24;
							p.WriteU16(c.S0 + 6u, (ushort)c.V1);
							c.V0 = c.V0 - 8;
							p.WriteU16(c.S0 + 2u, (ushort)c.V0);
						}
					}
					break;
				case 3:
					c.V0 = 0;
					c.S2 = 2;
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0xA2C;
					c.A1 = c.S1;
					c.RA = 0x801AC8F0;
					AnimateEntity_st0(c, m);
					// A0 = 0 and A1 = 2 are the arguments passed to the function at 0x8003C840.
					c.A0 = 0;
					if (c.V0 == 0u) {
						c.V0 = 0x80040000;
						c.V0 = p.ReadU32(c.V0 - 0x37C0u);
						c.A1 = 2;
						c.RA = 0x801AC90C;
						Dispatcher.Call(c, m, c.V0);
						EntityDraculaSetStep4(c, m);
					}
					break;
				default:
					c.V0 = 0;
					c.S2 = 2;
					break;
			}
		}

		/// <summary>
		/// Step 4: substep 0 clears +0x3C and +0x9C and does the substep 1 work in the same call.
		/// Substep 1 repeats EntityDraculaStep4Move until +0x9C reaches 255, and substep 2 enters
		/// step 5.
		/// </summary>
		private static void EntityDraculaStep4(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			switch (c.V1) {
				case 0:
					c.V0 = p.ReadU16(c.S1 + 0x2Eu);
					p.WriteU16(c.S1 + 0x3Cu, 0x0);
					p.WriteU16(c.S1 + 0x9Cu, 0x0);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
					EntityDraculaStep4Move(c, m, p);
					break;
				case 1:
					c.V0 = 0;
					EntityDraculaStep4Move(c, m, p);
					break;
				case 2:
					c.V0 = 0;
					c.A0 = 5;
					c.RA = 0x801AC9B8;
					SetStep_st0(c, m);
					break;
				default:
					c.V0 = 0;
					break;
			}
		}

		/// <summary>
		/// Passes the sign-extended +0x9C and the entity to func_801ABBBC and stores the returned
		/// V0 back into +0x9C, so that result is fed in again on the next call. A nonzero byte at
		/// +0xA0, read after the call, triggers the call with 0x850 and clears +0x56 and +0xA0. A
		/// stored value of exactly 255 advances the substep.
		/// </summary>
		private static void EntityDraculaStep4Move(CpuContext c, IMemory m, PSMemory p)
		{
			c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x9Cu);
			c.A1 = c.S1;
			c.RA = 0x801AC96C;
			func_801ABBBC(c, m);
			c.V1 = p.ReadU8(c.S1 + 0xA0u);
			p.WriteU16(c.S1 + 0x9Cu, (ushort)c.V0);
			if (c.V1 != 0u) {
				c.V0 = 0x80040000;
				c.V0 = p.ReadU32(c.V0 - 0x3824u);
				c.A0 = 0x850;
				c.RA = 0x801AC990;
				Dispatcher.Call(c, m, c.V0);
				p.WriteU16(c.S1 + 0x56u, 0x0);
				p.WriteU8(c.S1 + 0xA0u, 0x0);
			}
			c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x9Cu);
			c.V0 = 255;
			if (c.V1 == c.V0) {
				EntityDraculaNextSubStep(c, p);
			}
		}

		/// <summary>
		/// Step 5: substep 0 loads a 128-call countdown into +0x8C, and substep 1 counts it down
		/// and then picks a new +2 from a random table entry. Substep 2 repeats the func_801ABBBC
		/// update with code 0x84F, and substep 3 chooses step 6 or step 7.
		/// </summary>
		private static void EntityDraculaStep5(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			switch (c.V1) {
				case 0:
					c.V1 = 128;
					c.V0 = p.ReadU16(c.S1 + 0x2Eu);
					p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V1);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
					EntityDraculaStep5Wait(c, m, p);
					break;
				case 1:
					c.V0 = 0;
					EntityDraculaStep5Wait(c, m, p);
					break;
				case 2:
					c.V0 = 0;
					c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x9Cu);
					c.A1 = c.S1;
					c.RA = 0x801ACA74;
					func_801ABBBC(c, m);
					c.V1 = p.ReadU8(c.S1 + 0xA0u);
					p.WriteU16(c.S1 + 0x9Cu, (ushort)c.V0);
					if (c.V1 != 0u) {
						c.V0 = 0x80040000;
						c.V0 = p.ReadU32(c.V0 - 0x3824u);
						c.A0 = 0x84F;
						c.RA = 0x801ACA98;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = 1;
						p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
						c.RA = 0x801ACAA4;
						// +0x14 becomes the low bit of GetSideToPlayer_st0's result inverted: a
						// result of 0 stores 1, and a result of 1 stores 0.
						GetSideToPlayer_st0(c, m);
						c.V0 = c.V0 & 1;
						c.V0 = c.V0 ^ 1;
						p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
						p.WriteU8(c.S1 + 0xA0u, 0x0);
					}
					c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x9Cu);
					c.V0 = 255;
					if (c.V1 == c.V0) {
						EntityDraculaNextSubStep(c, p);
					}
					break;
				case 3:
					c.V0 = 0;
					c.RA = 0x801ACAD4;
					GetSideToPlayer_st0(c, m);
					c.V0 = c.V0 & 1;
					c.V1 = p.ReadU8(c.S1 + 0xA2u);
					c.V0 = c.V0 ^ 1;
					p.WriteU16(c.S1 + 0x14u, (ushort)c.V0);
					// +0xA2 cycles 1, 2, 3, 0, and only the pass that wraps it to 0 chooses step
					// 6. Starting from 0, the entity takes step 7 three times and then step 6.
					c.V1 = c.V1 + 1;
					c.V1 = c.V1 & 3;
					p.WriteU8(c.S1 + 0xA2u, (byte)c.V1);
					c.V1 = p.ReadU8(c.S1 + 0xA2u);
					c.V0 = 3;
					p.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
					if (c.V1 == 0u) {
						c.A0 = 6;
						c.RA = 0x801ACB08;
					} else {
						c.A0 = 7;
						c.RA = 0x801ACB18;
					}
					SetStep_st0(c, m);
					break;
				default:
					c.V0 = 0;
					break;
			}
		}

		/// <summary>
		/// Decrements the countdown at +0x8C and returns until its low 16 bits reach zero; from 128
		/// that takes 128 calls, and a countdown starting at 0 wraps to 0xFFFF. At zero, Random_st0
		/// &amp; 7 indexes a halfword table at 0x80180A48; a random 13 gives index 5 and reads
		/// 0x80180A52. That value goes to +2, +6 becomes 130, +0x9C is cleared for substep 2, and
		/// the substep advances.
		/// </summary>
		private static void EntityDraculaStep5Wait(CpuContext c, IMemory m, PSMemory p)
		{
			c.V0 = p.ReadU16(c.S1 + 0x8Cu);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				return;
			}
			c.RA = 0x801ACA34;
			Random_st0(c, m);
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.A0 = p.ReadU16(c.At + 0xA48u);
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			c.V0 = 130;
			p.WriteU16(c.S1 + 6u, (ushort)c.V0);
			p.WriteU16(c.S1 + 0x9Cu, 0x0);
			c.V1 = c.V1 + 1;
			p.WriteU16(c.S1 + 2u, (ushort)c.A0);
			p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
		}

		/// <summary>
		/// Step 6: substeps 5 and above do nothing. Smaller ones index a table of 4-byte code
		/// addresses at 0x801A7B40 (substep 3 reads 0x801A7B4C), and the switch runs the handler
		/// matching the address read. Any other address is run through Dispatcher.Call, and false
		/// tells EntityDracula to return at once.
		/// </summary>
		private static bool EntityDraculaStep6(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			c.V0 = c.V1 << 2;
			if (c.V1 >= 5u) {
				return true;
			}
			c.At = 0x801A0000;
			c.At = c.At + c.V0;
			c.V0 = p.ReadU32(c.At + 0x7B40u);
			switch (c.V0) {
				case 0x801ACCAC:
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x934;
					c.A1 = c.S1;
					c.RA = 0x801ACCBC;
					AnimateEntity_st0(c, m);
					if (c.V0 == 0u) {
						c.A0 = 1;
						c.RA = 0x801ACCCC;
						SetSubStep_st0(c, m);
						c.V0 = 2;
						// S0 keeps the address of the pointer slot at 0x8003C7DC, so the slot is
						// read again for the call with 0x855 after the one with 0x660. +0x8C gets
						// a 2-call countdown.
						c.S0 = 0x80040000;
						c.S0 = c.S0 - 0x3824;
						p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
						c.V0 = p.ReadU32(c.S0);
						c.A0 = 0x660;
						c.RA = 0x801ACCEC;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = p.ReadU32(c.S0);
						c.A0 = 0x855;
						c.RA = 0x801ACCFC;
						Dispatcher.Call(c, m, c.V0);
					}
					break;
				case 0x801ACD04:
					EntityDraculaStep6Fireball(c, m, p);
					break;
				case 0x801ACDE0:
					// Counts +0x8C down and advances the substep when its low 16 bits reach zero.
					c.V0 = p.ReadU16(c.S1 + 0x8Cu);
					c.V0 = c.V0 - 1;
					p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					if (c.V0 == 0u) {
						EntityDraculaNextSubStep(c, p);
					}
					break;
				case 0x801ACDF8:
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x944;
					EntityDraculaAnimateToStep4(c, m);
					break;
				default:
					Dispatcher.Call(c, m, c.V0);
					return false;
			}
			return true;
		}

		/// <summary>
		/// Counts +0x8C down. At zero it tries to allocate an entity between 0x8007A958 and
		/// 0x8007C0D8 and creates it with A0 = 28, then reloads +0x8C with 32 and advances the
		/// substep whether or not an entity was found.
		/// </summary>
		private static void EntityDraculaStep6Fireball(CpuContext c, IMemory m, PSMemory p)
		{
			c.V0 = p.ReadU16(c.S1 + 0x8Cu);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				return;
			}
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 0x56A8;
			c.A1 = c.A0 + 0x1780;
			c.RA = 0x801ACD30;
			AllocEntity_st0(c, m);
			c.S0 = c.V0;
			c.A0 = 28;
			if (c.S0 != 0u) {
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801ACD48;
				CreateEntityFromEntity_st0(c, m);
				c.V0 = p.ReadU16(c.S1 + 0x14u);
				c.V1 = p.ReadU16(c.S1 + 0x2Eu);
				p.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S1 + 0x14u);
				bool flipped = c.V0 != 0u;
				// S2 = substep - 1 indexes 4-byte entries at 0x80180A58 that each hold two
				// halfwords. The first is added to the child's +2 when the entity's +0x14 is
				// nonzero and subtracted otherwise; the second is always added to its +6. Substep
				// 2 gives index 1 and reads 0x80180A5C and 0x80180A5E.
				c.S2 = c.V1 - 1;
				c.V0 = c.S2 << 2;
				c.V1 = p.ReadU16(c.S0 + 2u);
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				c.V0 = p.ReadU16(c.At + 0xA58u);
				c.V1 = flipped ? c.V1 + c.V0 : c.V1 - c.V0;
				p.WriteU16(c.S0 + 2u, (ushort)c.V1);
				c.V1 = c.S2 << 2;
				c.V0 = p.ReadU16(c.S0 + 6u);
				c.At = 0x80180000;
				c.At = c.At + c.V1;
				c.V1 = p.ReadU16(c.At + 0xA5Au);
				c.V0 = c.V0 + c.V1;
				p.WriteU16(c.S0 + 6u, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S1 + 0x24u);
				// The child records the index in its +0x30 and gets the entity's +0x24 plus one in
				// its own +0x24.
				p.WriteU16(c.S0 + 0x30u, (ushort)c.S2);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
			}
			c.V0 = p.ReadU16(c.S1 + 0x2Eu);
			c.V1 = 32;
			p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
		}

		/// <summary>
		/// Step 7: substep 0 waits for the animation at 0x80180914, and substep 1 animates the
		/// block at +0xBC instead of the entity. Substep 2 spawns three entities and starts the
		/// animation at 0x80180924, and substep 3 continues it until EntityDraculaAnimateToStep4
		/// enters step 4.
		/// </summary>
		private static void EntityDraculaStep7(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			switch (c.V1) {
				case 0:
					c.V0 = 1;
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x914;
					c.A1 = c.S1;
					c.RA = 0x801ACB70;
					AnimateEntity_st0(c, m);
					// A0 = 1 is set before the test so that SetSubStep_st0 receives it; the stores
					// to +0x10C and +0x10E leave A0 alone.
					c.A0 = 1;
					if (c.V0 == 0u) {
						p.WriteU16(c.S1 + 0x10Eu, 0x0);
						p.WriteU16(c.S1 + 0x10Cu, 0x0);
						c.RA = 0x801ACB84;
						SetSubStep_st0(c, m);
						c.V0 = 0x80040000;
						c.V0 = p.ReadU32(c.V0 - 0x3824u);
						c.A0 = 0x853;
						c.RA = 0x801ACB98;
						Dispatcher.Call(c, m, c.V0);
					}
					break;
				case 1:
					c.V0 = 0;
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x9A4;
					// A1 points at the block at +0xBC, the one passed to
					// CreateEntityFromCurrentEntity_st0 in step 0, so this animation and its end
					// test apply to that block.
					c.A1 = c.S1 + 0xBCu;
					c.RA = 0x801ACBB0;
					AnimateEntity_st0(c, m);
					if (c.V0 == 0u) {
						p.WriteU16(c.S1 + 0x112u, 0x0);
						EntityDraculaSubStep2(c, m);
					}
					break;
				case 2:
					c.V0 = 0;
					c.S2 = 0;
					c.S3 = 0x80080000;
					c.S3 = c.S3 - 0x56A8;
					c.A0 = c.S3;
					// Loops S2 over 0, 1 and 2. A0 is reset to the range start 0x8007A958 on each
					// pass because it is overwritten with 27 for CreateEntityFromEntity_st0. A
					// failed allocation skips that index, but the loop still ends after three
					// passes.
					do {
						Interrupts.Poll(c, m);
						c.A1 = c.S3 + 0x1780;
						c.RA = 0x801ACBE0;
						AllocEntity_st0(c, m);
						c.S0 = c.V0;
						c.A0 = 27;
						if (c.S0 != 0u) {
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 0x801ACBF8;
							CreateEntityFromEntity_st0(c, m);
							c.V0 = p.ReadU16(c.S1 + 0x14u);
							p.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
							c.V0 = p.ReadU16(c.S1 + 0x24u);
							p.WriteU16(c.S0 + 0x30u, (ushort)c.S2);
							c.V0 = c.V0 + 1;
							p.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
							// Here a nonzero +0x14 subtracts 24 from the child's +2 and a zero one
							// adds 24, and 44 is then added to its +6.
							c.V0 = p.ReadU16(c.S1 + 0x14u);
							if (c.V0 != 0u) {
								c.V0 = p.ReadU16(c.S0 + 2u);
								c.V0 = c.V0 - 24;
							} else {
								c.V0 = p.ReadU16(c.S0 + 2u);
								c.V0 = c.V0 + 24;
							}
							p.WriteU16(c.S0 + 2u, (ushort)c.V0);
							c.V0 = p.ReadU16(c.S0 + 6u);
							c.V0 = c.V0 + 44;
							p.WriteU16(c.S0 + 6u, (ushort)c.V0);
						}
						c.S2 = c.S2 + 1;
						c.V0 = (int)c.S2 < 3 ? 1u : 0u;
						c.A0 = c.S3;
					} while (c.V0 != 0u);
					// The substep advances and the animation runs in the same call, so substep 3
					// continues it from the next call.
					EntityDraculaNextSubStep(c, p);
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x924;
					EntityDraculaAnimateToStep4(c, m);
					break;
				case 3:
					c.V0 = 0;
					c.S2 = 0;
					c.A0 = 0x80180000;
					c.A0 = c.A0 + 0x924;
					EntityDraculaAnimateToStep4(c, m);
					break;
				default:
					c.V0 = 0;
					c.S2 = 0;
					break;
			}
		}

		/// <summary>
		/// Step 8 works like step 6 but with a nine-entry table at 0x801A7B58: substeps 9 and above
		/// do nothing, and any other address is run through Dispatcher.Call and false is returned.
		/// </summary>
		private static bool EntityDraculaStep8(CpuContext c, IMemory m, PSMemory p)
		{
			c.V1 = p.ReadU16(c.S1 + 0x2Eu);
			c.V0 = c.V1 << 2;
			if (c.V1 >= 9u) {
				return true;
			}
			c.At = 0x801A0000;
			c.At = c.At + c.V0;
			c.V0 = p.ReadU32(c.At + 0x7B58u);
			switch (c.V0) {
				case 0x801ACE4C:
					// Loads the list head into T1, writes 1 to the word at 0x8018090C and sets 8
					// in every node's +0x32. It then calls with 0x858, advances the substep, and
					// runs the first EntityDraculaStep8Defeat pass in this same call.
					c.T1 = p.ReadU32(c.S1 + 0xACu);
					c.V0 = 1;
					p.WriteU16(c.S1 + 0x3Cu, 0x0);
					c.At = 0x80180000;
					p.WriteU32(c.At + 0x90Cu, c.V0);
					EntityDraculaSetPrimDrawMode(c, m, p);
					c.V0 = 0x80040000;
					c.V0 = p.ReadU32(c.V0 - 0x3824u);
					c.A0 = 0x858;
					c.RA = 0x801ACE90;
					Dispatcher.Call(c, m, c.V0);
					EntityDraculaNextSubStep(c, p);
					EntityDraculaStep8Defeat(c, m, p);
					break;
				case 0x801ACEA0:
					EntityDraculaStep8Defeat(c, m, p);
					break;
				case 0x801ACEFC:
					// Counts down the 40 loaded by EntityDraculaStep8Defeat, then calls with 0x857
					// and advances.
					c.V0 = p.ReadU16(c.S1 + 0x8Cu);
					c.V0 = c.V0 - 1;
					p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					if (c.V0 == 0u) {
						c.V0 = 0x80040000;
						c.V0 = p.ReadU32(c.V0 - 0x3824u);
						c.A0 = 0x857;
						c.RA = 0x801ACF2C;
						Dispatcher.Call(c, m, c.V0);
						EntityDraculaNextSubStep(c, p);
					}
					break;
				case 0x801ACF34:
					// EntityDraculaStep8InitPrims advances the substep, and the first spread pass
					// runs in the same call.
					EntityDraculaStep8InitPrims(c, p);
					EntityDraculaStep8SpreadPrims(c, p);
					break;
				case 0x801AD0BC:
					EntityDraculaStep8SpreadPrims(c, p);
					break;
				case 0x801AD120:
					EntityDraculaStep8GrowBeam(c, p);
					break;
				case 0x801AD2C0:
					// The walk starts from the second node, so the head keeps its +0x32 while the
					// rest get 8.
					c.T1 = p.ReadU32(c.S1 + 0xACu);
					c.T1 = p.ReadU32(c.T1);
					EntityDraculaSetPrimDrawMode(c, m, p);
					c.A0 = 43;
					c.A1 = c.S1 + 0x178u;
					c.RA = 0x801AD2F8;
					CreateEntityFromCurrentEntity_st0(c, m);
					// +0x18C and +0x3C0 are +0x14 of the blocks at +0x178 and +0x3AC. Each is
					// written after its CreateEntityFromCurrentEntity_st0 call, so any value that
					// call leaves there is replaced by the entity's +0x14. +0x3B2, which is +6 of
					// the second block, gets 2 added.
					c.A0 = 32;
					c.V0 = p.ReadU16(c.S1 + 0x14u);
					c.A1 = c.S1 + 0x3ACu;
					p.WriteU16(c.S1 + 0x18Cu, (ushort)c.V0);
					c.RA = 0x801AD30C;
					CreateEntityFromCurrentEntity_st0(c, m);
					c.A0 = p.ReadU16(c.S1 + 0x14u);
					c.V1 = p.ReadU16(c.S1 + 0x2Eu);
					c.V0 = p.ReadU16(c.S1 + 0x3B2u);
					c.V1 = c.V1 + 1;
					c.V0 = c.V0 + 2;
					p.WriteU16(c.S1 + 0x3C0u, (ushort)c.A0);
					p.WriteU16(c.S1 + 0x3B2u, (ushort)c.V0);
					p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
					break;
				case 0x801AD330:
					// PrimDecreaseBrightness_st0 gets the list head and 7; a zero result advances
					// the substep.
					c.A0 = p.ReadU32(c.S1 + 0xACu);
					c.A1 = 7;
					c.RA = 0x801AD33C;
					PrimDecreaseBrightness_st0(c, m);
					if (c.V0 == 0u) {
						EntityDraculaNextSubStep(c, p);
					}
					break;
				case 0x801AD358:
					// The entity destroys itself once the global word at 0x801C2578 reads zero;
					// until then this substep repeats.
					c.V0 = 0x801C0000;
					c.V0 = p.ReadU32(c.V0 + 0x2578u);
					if (c.V0 == 0u) {
						c.A0 = c.S1;
						c.RA = 0x801AD374;
						DestroyEntity_st0(c, m);
					}
					break;
				default:
					Dispatcher.Call(c, m, c.V0);
					return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the animation at 0x80180954. When it returns zero, +0x8C is loaded with 40 for the
		/// next substep's countdown, +0x5A is set to 89 and the substep advances. Whatever the
		/// animation returns, a word of 5 at +0x50 calls the function at 0x8003C7C0 with A0 = 2 on
		/// every pass.
		/// </summary>
		private static void EntityDraculaStep8Defeat(CpuContext c, IMemory m, PSMemory p)
		{
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x954;
			c.A1 = c.S1;
			c.RA = 0x801ACEB0;
			AnimateEntity_st0(c, m);
			if (c.V0 == 0u) {
				c.V0 = 40;
				p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S1 + 0x2Eu);
				c.V1 = 89;
				p.WriteU16(c.S1 + 0x5Au, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
			} else {
				c.V0 = 40;
			}
			c.V1 = p.ReadU32(c.S1 + 0x50u);
			c.V0 = 5;
			if (c.V1 == c.V0) {
				c.V0 = 0x80040000;
				c.V0 = p.ReadU32(c.V0 - 0x3840u);
				c.A0 = 2;
				c.RA = 0x801ACEF4;
				Dispatcher.Call(c, m, c.V0);
			}
		}

		/// <summary>
		/// Prepares the first three nodes of the list at +0xAC, following next pointers without a
		/// zero check, so the list must hold at least three nodes. The entity gets +0x94 = 64,
		/// +0x98 = 0 and +0x6C = 128, which EntityDraculaStep8GrowBeam later changes, and bit 8 is
		/// set in byte +0x19.
		/// </summary>
		private static void EntityDraculaStep8InitPrims(CpuContext c, PSMemory p)
		{
			c.V0 = 64;
			c.T1 = p.ReadU32(c.S1 + 0xACu);
			c.V1 = 128;
			p.WriteU8(c.S1 + 0x94u, (byte)c.V0);
			c.V0 = p.ReadU8(c.S1 + 0x19u);
			c.A3 = 3;
			p.WriteU16(c.S1 + 0x98u, 0x0);
			p.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
			c.V0 = c.V0 | 8;
			p.WriteU8(c.S1 + 0x19u, (byte)c.V0);

			// Each node gets byte +7 = 3, the entity's +2 in +8, +0x20, +0x14 and +0x2C, zero in
			// +0xA and +0x16, 256 in +0x22 and +0x2E, 192 in +0x26 and 49 in +0x32.
			p.WriteU8(c.T1 + 7u, (byte)c.A3);
			c.V0 = p.ReadU16(c.S1 + 2u);
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 2u);
			c.A1 = 256;
			p.WriteU16(c.T1 + 0x16u, 0x0);
			p.WriteU16(c.T1 + 0xAu, 0x0);
			p.WriteU16(c.T1 + 0x2Eu, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x22u, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V0);
			// The head's three bytes at +4 take the value of +0x94, and the whole word at +4 is
			// copied to +0x10, +0x1C and +0x28, so all four of its slots match.
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			c.T0 = 192;
			p.WriteU8(c.T1 + 6u, (byte)c.V0);
			p.WriteU8(c.T1 + 5u, (byte)c.V0);
			p.WriteU8(c.T1 + 4u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 4u);
			c.V1 = p.ReadU32(c.T1 + 4u);
			c.A0 = p.ReadU32(c.T1 + 4u);
			c.A2 = 49;
			p.WriteU16(c.T1 + 0x26u, (ushort)c.T0);
			p.WriteU16(c.T1 + 0x32u, (ushort)c.A2);
			p.WriteU32(c.T1 + 0x10u, c.V0);
			p.WriteU32(c.T1 + 0x1Cu, c.V1);
			p.WriteU32(c.T1 + 0x28u, c.A0);
			c.T1 = p.ReadU32(c.T1);

			p.WriteU8(c.T1 + 7u, (byte)c.A3);
			c.V0 = p.ReadU16(c.S1 + 2u);
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 2u);
			// The second node has zero in +4 and +0x1C, and +0x94's value in +0x10 and +0x28.
			p.WriteU8(c.T1 + 6u, 0x0);
			p.WriteU8(c.T1 + 5u, 0x0);
			p.WriteU8(c.T1 + 4u, 0x0);
			c.V1 = p.ReadU32(c.T1 + 4u);
			p.WriteU16(c.T1 + 0x16u, 0x0);
			p.WriteU16(c.T1 + 0xAu, 0x0);
			p.WriteU16(c.T1 + 0x2Eu, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x22u, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V0);
			p.WriteU32(c.T1 + 0x1Cu, c.V1);
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			p.WriteU8(c.T1 + 0x12u, (byte)c.V0);
			p.WriteU8(c.T1 + 0x11u, (byte)c.V0);
			p.WriteU8(c.T1 + 0x10u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 0x10u);
			p.WriteU16(c.T1 + 0x26u, (ushort)c.T0);
			p.WriteU16(c.T1 + 0x32u, (ushort)c.A2);
			p.WriteU32(c.T1 + 0x28u, c.V0);
			c.T1 = p.ReadU32(c.T1);

			// The third node is the mirror of the second: +4 and +0x1C take +0x94's value, and
			// +0x10 and +0x28 are zero.
			p.WriteU8(c.T1 + 7u, (byte)c.A3);
			c.V0 = p.ReadU16(c.S1 + 2u);
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 2u);
			p.WriteU16(c.T1 + 0x16u, 0x0);
			p.WriteU16(c.T1 + 0xAu, 0x0);
			p.WriteU16(c.T1 + 0x2Eu, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x22u, (ushort)c.A1);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V0);
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			p.WriteU8(c.T1 + 6u, (byte)c.V0);
			p.WriteU8(c.T1 + 5u, (byte)c.V0);
			p.WriteU8(c.T1 + 4u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 4u);
			p.WriteU8(c.T1 + 0x12u, 0x0);
			p.WriteU8(c.T1 + 0x11u, 0x0);
			p.WriteU8(c.T1 + 0x10u, 0x0);
			c.V1 = p.ReadU32(c.T1 + 0x10u);
			p.WriteU16(c.T1 + 0x26u, (ushort)c.T0);
			p.WriteU16(c.T1 + 0x32u, (ushort)c.A2);
			p.WriteU32(c.T1 + 0x1Cu, c.V0);
			p.WriteU32(c.T1 + 0x28u, c.V1);

			// Reloads +0x8C with 32 and advances the substep.
			c.V0 = p.ReadU16(c.S1 + 0x2Eu);
			c.V1 = 32;
			p.WriteU16(c.S1 + 0x8Cu, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
		}

		/// <summary>
		/// Each call lowers the second node's +8 and +0x20 by 2 and raises the third node's +0x14
		/// and +0x2C by 2. The substep advances when the third node's new value minus 48 equals the
		/// entity's sign-extended +2. With +2 = 100, that value starts at 100 from
		/// EntityDraculaStep8InitPrims and reaches 148 after 24 calls.
		/// </summary>
		private static void EntityDraculaStep8SpreadPrims(CpuContext c, PSMemory p)
		{
			c.T1 = p.ReadU32(c.S1 + 0xACu);
			c.T1 = p.ReadU32(c.T1);
			c.V0 = p.ReadU16(c.T1 + 0x20u);
			c.V0 = c.V0 - 2;
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			c.T1 = p.ReadU32(c.T1);
			c.V0 = p.ReadU16(c.T1 + 0x2Cu);
			c.V0 = c.V0 + 2;
			c.V1 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V1);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V1);
			c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
			c.V0 = c.V0 - 48;
			if (c.V1 == c.V0) {
				EntityDraculaNextSubStep(c, p);
			}
		}

		/// <summary>
		/// Widens a span around the entity's +2 by 4 per call, keeping the width in +0x98, and
		/// clamps the left edge at 0 and the right edge at 256. A1 counts the clamped edges, and
		/// the substep advances only when both clamp in the same call.
		/// </summary>
		private static void EntityDraculaStep8GrowBeam(CpuContext c, PSMemory p)
		{
			c.A1 = 0;
			c.V0 = p.ReadU16(c.S1 + 0x98u);
			c.A0 = (uint)(short)p.ReadU16(c.S1 + 2u);
			c.V0 = c.V0 + 4;
			c.V1 = c.V0 << 16;
			c.V1 = (uint)((int)c.V1 >> 16);
			c.A0 = c.A0 - c.V1;
			p.WriteU16(c.S1 + 0x98u, (ushort)c.V0);
			// With +2 = 100 and +0x98 starting at 0, the left edge clamps from width 104 (call
			// 26). The right edge clamps from width 160 (call 40), because 100 + 156 = 256 still
			// passes the test. The substep therefore advances on call 40.
			if ((int)c.A0 < 0) {
				c.A1 = 1;
				c.A0 = 0;
			}
			c.T1 = p.ReadU32(c.S1 + 0xACu);
			// The head spans from the left edge to the right edge, the second node runs from 48
			// before the left edge up to it, and the third runs from the right edge to 48 past it.
			c.V1 = c.A0;
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V1);
			p.WriteU16(c.T1 + 8u, (ushort)c.V1);
			c.T1 = p.ReadU32(c.T1);
			c.V0 = c.A0 - 48;
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V1);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V1);
			c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
			c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x98u);
			c.A0 = c.V1 + c.V0;
			c.V0 = (int)c.A0 < 257 ? 1u : 0u;
			if (c.V0 == 0u) {
				c.A1 = c.A1 + 1;
				c.A0 = 256;
			}
			c.T1 = p.ReadU32(c.S1 + 0xACu);
			c.V0 = c.A0;
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V0);
			c.T1 = p.ReadU32(c.T1);
			c.T1 = p.ReadU32(c.T1);
			c.V1 = c.A0 + 48;
			p.WriteU16(c.T1 + 0x20u, (ushort)c.V0);
			p.WriteU16(c.T1 + 8u, (ushort)c.V0);
			p.WriteU16(c.T1 + 0x2Cu, (ushort)c.V1);
			p.WriteU16(c.T1 + 0x14u, (ushort)c.V1);
			// +0x6C drops by 8 per call until it reaches 0 (adding 248 wraps the byte), which from
			// 128 takes 16 calls. +0x94 rises by 8 while below 240, so from 64 it stops at 240
			// after 22 calls.
			c.V0 = p.ReadU8(c.S1 + 0x6Cu);
			if (c.V0 != 0u) {
				c.V0 = p.ReadU8(c.S1 + 0x6Cu);
				c.V0 = c.V0 + 248;
				p.WriteU8(c.S1 + 0x6Cu, (byte)c.V0);
			}
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			c.V0 = c.V0 < 240 ? 1u : 0u;
			if (c.V0 != 0u) {
				c.V0 = p.ReadU8(c.S1 + 0x94u);
				c.V0 = c.V0 + 8;
				p.WriteU8(c.S1 + 0x94u, (byte)c.V0);
			}

			// The three nodes' byte slots are rewritten with the new +0x94 in the same pattern
			// EntityDraculaStep8InitPrims used.
			c.T1 = p.ReadU32(c.S1 + 0xACu);
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			p.WriteU8(c.T1 + 6u, (byte)c.V0);
			p.WriteU8(c.T1 + 5u, (byte)c.V0);
			p.WriteU8(c.T1 + 4u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 4u);
			c.V1 = p.ReadU32(c.T1 + 4u);
			c.A0 = p.ReadU32(c.T1 + 4u);
			p.WriteU32(c.T1 + 0x10u, c.V0);
			p.WriteU32(c.T1 + 0x1Cu, c.V1);
			p.WriteU32(c.T1 + 0x28u, c.A0);

			c.T1 = p.ReadU32(c.T1);
			p.WriteU8(c.T1 + 6u, 0x0);
			p.WriteU8(c.T1 + 5u, 0x0);
			p.WriteU8(c.T1 + 4u, 0x0);
			c.V0 = p.ReadU32(c.T1 + 4u);
			p.WriteU32(c.T1 + 0x1Cu, c.V0);
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			p.WriteU8(c.T1 + 0x12u, (byte)c.V0);
			p.WriteU8(c.T1 + 0x11u, (byte)c.V0);
			p.WriteU8(c.T1 + 0x10u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 0x10u);
			p.WriteU32(c.T1 + 0x28u, c.V0);

			c.T1 = p.ReadU32(c.T1);
			c.V0 = p.ReadU8(c.S1 + 0x94u);
			p.WriteU8(c.T1 + 6u, (byte)c.V0);
			p.WriteU8(c.T1 + 5u, (byte)c.V0);
			p.WriteU8(c.T1 + 4u, (byte)c.V0);
			c.V0 = p.ReadU32(c.T1 + 4u);
			p.WriteU8(c.T1 + 0x12u, 0x0);
			p.WriteU8(c.T1 + 0x11u, 0x0);
			p.WriteU8(c.T1 + 0x10u, 0x0);
			c.V1 = p.ReadU32(c.T1 + 0x10u);
			p.WriteU32(c.T1 + 0x1Cu, c.V0);
			c.V0 = 2;
			p.WriteU32(c.T1 + 0x28u, c.V1);
			if (c.A1 == c.V0) {
				EntityDraculaNextSubStep(c, p);
			}
		}

		/// <summary>
		/// Step 255: bit 128 of the global halfword at 0x80097498 adds 1 to +0x56 and bit 32
		/// subtracts 1. Each acts once per time its bit is seen set, because +0x30 and +0x2E latch
		/// at 1 and are cleared only when the bit reads clear.
		/// </summary>
		private static void EntityDraculaDebug(CpuContext c, PSMemory p)
		{
			c.V0 = 0x80090000;
			c.V0 = p.ReadU16(c.V0 + 0x7498u);
			c.V0 = c.V0 & 128;
			if (c.V0 != 0u) {
				// While this latch is set the method returns here, so the bit 32 check is skipped
				// as well.
				c.V0 = p.ReadU16(c.S1 + 0x30u);
				if (c.V0 != 0u) {
					return;
				}
				c.V0 = p.ReadU16(c.S1 + 0x56u);
				c.V1 = p.ReadU16(c.S1 + 0x30u);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 | 1;
				p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
				p.WriteU16(c.S1 + 0x30u, (ushort)c.V1);
			} else {
				p.WriteU16(c.S1 + 0x30u, 0x0);
			}
			c.V0 = 0x80090000;
			c.V0 = p.ReadU16(c.V0 + 0x7498u);
			c.V0 = c.V0 & 32;
			if (c.V0 != 0u) {
				c.V0 = p.ReadU16(c.S1 + 0x2Eu);
				if (c.V0 == 0u) {
					c.V0 = p.ReadU16(c.S1 + 0x56u);
					c.V1 = p.ReadU16(c.S1 + 0x2Eu);
					c.V0 = c.V0 - 1;
					c.V1 = c.V1 | 1;
					p.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
					p.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
				}
			} else {
				p.WriteU16(c.S1 + 0x2Eu, 0x0);
			}
		}
	}
}
