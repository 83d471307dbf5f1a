/*
 * Runs one frame of an entity's behaviour. The entity address arrives in A0 and stays in S1; the
 * halfword at +44 picks a step and the halfword at +46 a sub-step inside it. Two flag checks can
 * first request step 24 or 32, and the step number is printed with FntPrint. Each step animates
 * the entity and tests the results of the _rare distance and side helpers. It counts down timers
 * at +128 or +130, spawns children through AllocEntity_rare and the routine at 0x801A922C, and
 * calls SetStep_rare to move on. Unless step 32 tears the entity down, the frame ends by copying a
 * record chosen by the halfword at +86 into the entity.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_rare { 
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityMinotaur(CpuContext c, IMemory m) {
    var ram = (PSMemory)m;
	// Opens a 48-byte frame holding RA and S0 to S3, so S1 (the entity) and S0/S2/S3 survive the
	// helper calls; the epilogue restores them in the same slots.
	c.SP = unchecked( c.SP - 48 );
	ram.WriteU32( c.SP + 28, c.S1 );
	// S1 keeps the entity pointer for the whole frame, because A0 is overwritten for every helper
	// argument.
	c.S1 = c.A0;
	ram.WriteU32( c.SP + 40, c.RA );
	ram.WriteU32( c.SP + 36, c.S3 );
	ram.WriteU32( c.SP + 32, c.S2 );
	ram.WriteU32( c.SP + 24, c.S0 );
	// Runs only when the step value at +44 is odd and either low bit of the byte at +72 is set;
	// then step 24 is requested.
	c.V0 = ram.ReadU16( c.S1 + 44 );
	c.V0 = (uint)( c.V0 & 1 );
	if( c.V0 != 0 ) {
		c.V0 = ram.ReadU8( c.S1 + 72 );
		c.V0 = (uint)( c.V0 & 3 );
		if( c.V0 != 0 ) {
			c.A0 = 24;
			c.RA = 0x801B1C14;
			SetStep_rare( c, m );
		}
	}
	// Bit 256 of the word at +52 forces step 32, but only from steps below 32, so steps 32 and 255
	// are not restarted by it.
	c.V0 = ram.ReadU32( c.S1 + 52 );
	c.V0 = (uint)( c.V0 & 256 );
	if( c.V0 != 0 ) {
		c.V0 = ram.ReadU16( c.S1 + 44 );
		c.V0 = (uint)( c.V0 < 32 ? 1 : 0 );
		if( c.V0 != 0 ) {
			c.A0 = 32;
			c.RA = 0x801B1C44;
			SetStep_rare( c, m );
		}
	}
	// Prints the current step using the format string at 0x801A53E0.
	c.A1 = ram.ReadU16( c.S1 + 44 );
	c.A0 = 0x801A0000;
	c.A0 = unchecked( c.A0 + 0x53E0 );
	c.RA = 0x801B1C58;
	SoTN_main.FntPrint( c, m );
	// The switch re-reads +44 because SetStep_rare may have changed it above; a step with no case
	// does nothing this frame.
	c.V1 = ram.ReadU16( c.S1 + 44 );
	// Set only by the teardown sub-step of step 32, so that the frame-record copy at the end is
	// skipped.
	bool destroyed = false;
	switch( c.V1 ) {
	case 0:
	case 1:
		// Step 0 initialises the entity and creates a companion of type 23 stored at S1+188, then
		// falls through into step 1's test in the same frame.
		if( c.V1 == 0 ) {
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x790 );
			c.RA = 0x801B1D68;
			InitializeEntity_rare( c, m );
			c.A0 = 23;
			c.A1 = c.S1 + 188;
			c.RA = 0x801B1D74;
			CreateEntityFromCurrentEntity_rare( c, m );
		}
		// Bit 0 of UnkCollisionFunc3_rare's result moves the entity to step 2; until then step 1
		// repeats each frame.
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x1604 );
		c.RA = 0x801B1D84;
		UnkCollisionFunc3_rare( c, m );
		c.V0 = (uint)( c.V0 & 1 );
		if( c.V0 != 0 ) {
			c.A0 = 2;
			c.RA = 0x801B1D98;
			SetStep_rare( c, m );
		}
		break;
	case 2:
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x1628 );
		c.A1 = c.S1;
		c.RA = 0x801B1DB0;
		AnimateEntity_rare( c, m );
		c.RA = 0x801B1DB8;
		GetDistanceToPlayerX_rare( c, m );
		// The distance is compared as signed, so any value below 104, negatives included, starts
		// step 3.
		c.V0 = (uint)( (int)c.V0 < 104 ? 1 : 0 );
		if( c.V0 != 0 ) {
			c.A0 = 3;
			c.RA = 0x801B2518;
			SetStep_rare( c, m );
		}
		break;
	case 3:
		// On entry (sub-step 0) the countdown at +130 is armed to 32 only if it is zero, so a
		// value left from earlier is kept.
		c.V0 = ram.ReadU16( c.S1 + 46 );
		if( c.V0 == 0 ) {
			c.V0 = (uint)(short)ram.ReadU16( c.S1 + 130 );
			if( c.V0 == 0 ) {
				c.V0 = 32;
				ram.WriteU16( c.S1 + 130, (ushort)c.V0 );
			}
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		}
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x1628 );
		c.A1 = c.S1;
		c.RA = 0x801B1E14;
		AnimateEntity_rare( c, m );
		c.RA = 0x801B1E1C;
		GetSideToPlayer_rare( c, m );
		c.V0 = (uint)( c.V0 & 1 );
		// The facing flag at +20 is the inverse of bit 0 of GetSideToPlayer_rare.
		c.V1 = (uint)(short)ram.ReadU16( c.S1 + 130 );
		c.V0 = (uint)( c.V0 ^ 1 );
		ram.WriteU16( c.S1 + 20, (ushort)c.V0 );
		c.V0 = c.V1;
		// When +130 is already zero, V0 stays zero and step 5 is requested immediately; otherwise
		// +130 is decremented and step 5 fires on the frame it reaches zero, e.g. 32 frames after
		// arming.
		if( c.V1 != 0 ) {
			c.V0 = unchecked( c.V0 - 1 );
			ram.WriteU16( c.S1 + 130, (ushort)c.V0 );
			c.V0 = unchecked( c.V0 << 16 );
		}
		if( c.V0 == 0 ) {
			c.A0 = 5;
			c.RA = 0x801B1E50;
			SetStep_rare( c, m );
		}
		// S0+20 is the same address as 0x800733EC read just below, so the later facing comparison
		// re-reads that halfword.
		c.S0 = 0x80070000;
		c.S0 = unchecked( c.S0 + 0x33D8 );
		c.V1 = ram.ReadU16( c.S1 + 20 );
		c.S2 = 0x80070000;
		// S2 takes the word at 0x800733E0, negated when the entity's facing flag is set; step 16
		// below needs it positive.
		c.S2 = ram.ReadU32( c.S2 + 0x33E0 );
		if( c.V1 != 0 ) {
			c.S2 = unchecked( 0u - c.S2 );
		}
		c.V0 = 0x80070000;
		c.V0 = ram.ReadU16( c.V0 + 0x33EC );
		// The remaining tests run only while the facing flag equals the halfword at 0x800733EC.
		if( c.V1 != c.V0 ) break;
		c.RA = 0x801B1E8C;
		GetDistanceToPlayerX_rare( c, m );
		// Step 16 needs a distance from 73 to 95 inclusive, bit 1024 of the word at 0x80072F2C and
		// a positive S2.
		c.V0 = (uint)( (int)c.V0 < 73 ? 1 : 0 );
		if( c.V0 == 0 ) {
			c.RA = 0x801B1EA0;
			GetDistanceToPlayerX_rare( c, m );
			c.V0 = (uint)( (int)c.V0 < 96 ? 1 : 0 );
			if( c.V0 != 0 ) {
				c.V0 = 0x80070000;
				c.V0 = ram.ReadU32( c.V0 + 0x2F2C );
				c.V0 = (uint)( c.V0 & 1024 );
				if( c.V0 != 0 && (int)c.S2 > 0 ) {
					c.A0 = 16;
					c.RA = 0x801B1ED4;
					SetStep_rare( c, m );
				}
			}
		}
		// Step 14 is requested after any step 16 request in the same frame when bit 2048 of that
		// word is set.
		c.V1 = ram.ReadU16( c.S1 + 20 );
		c.V0 = ram.ReadU16( c.S0 + 20 );
		if( c.V1 != c.V0 ) break;
		c.V0 = 0x80070000;
		c.V0 = ram.ReadU32( c.V0 + 0x2F2C );
		c.V0 = (uint)( c.V0 & 2048 );
		if( c.V0 != 0 ) {
			c.A0 = 14;
			c.RA = 0x801B1F08;
			SetStep_rare( c, m );
		}
		break;
	case 5:
		// Sub-step 0 faces the entity, clears the byte flag at +140 and arms the 32-frame timer at
		// +128.
		c.V0 = ram.ReadU16( c.S1 + 46 );
		if( c.V0 == 0 ) {
			c.RA = 0x801B1F28;
			GetSideToPlayer_rare( c, m );
			c.V0 = (uint)( c.V0 & 1 );
			c.V0 = (uint)( c.V0 ^ 1 );
			ram.WriteU16( c.S1 + 20, (ushort)c.V0 );
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V1 = 32;
			ram.WriteU8( c.S1 + 140, (byte)0 );
			ram.WriteU16( c.S1 + 128, (ushort)c.V1 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		}
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x1614 );
		c.A1 = c.S1;
		c.RA = 0x801B1F5C;
		AnimateEntity_rare( c, m );
		if( c.V0 == 0 ) {
			c.RA = 0x801B1F6C;
			GetSideToPlayer_rare( c, m );
			c.V0 = (uint)( c.V0 & 1 );
			c.V0 = (uint)( c.V0 ^ 1 );
			ram.WriteU16( c.S1 + 20, (ushort)c.V0 );
		}
		c.V1 = ram.ReadU16( c.S1 + 20 );
		c.V0 = ram.ReadU8( c.S1 + 140 );
		// The word at +8 becomes 0x8000 when the facing flag differs from +140 and 0xFFFF8000
		// (negative) when they match, so flipping +140 reverses the sign.
		c.V0 = c.V1 != c.V0 ? 0x8000u : 0xFFFF8000u;
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x15FC );
		ram.WriteU32( c.S1 + 8, c.V0 );
		c.RA = 0x801B1FA0;
		UnkCollisionFunc2_rare( c, m );
		c.RA = 0x801B1FA8;
		GetDistanceToPlayerX_rare( c, m );
		// +140 is cleared at distance 113 or more and set below 48; between those it keeps its
		// last value.
		c.V0 = (uint)( (int)c.V0 < 113 ? 1 : 0 );
		if( c.V0 == 0 ) {
			ram.WriteU8( c.S1 + 140, (byte)0 );
		}
		c.RA = 0x801B1FC0;
		GetDistanceToPlayerX_rare( c, m );
		c.V0 = (uint)( (int)c.V0 < 48 ? 1 : 0 );
		if( c.V0 != 0 ) {
			c.V0 = 1;
			ram.WriteU8( c.S1 + 140, (byte)c.V0 );
		}
		// The timer is tested by shifting left 16, which checks only its low 16 bits: 32
		// decrements from 32 reach zero and request step 6.
		c.V0 = ram.ReadU16( c.S1 + 128 );
		c.V0 = unchecked( c.V0 - 1 );
		ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
		c.V0 = unchecked( c.V0 << 16 );
		if( c.V0 == 0 ) {
			c.A0 = 6;
			c.RA = 0x801B1FF4;
			SetStep_rare( c, m );
		}
		break;
	case 6:
		// Sub-step 0 sets +86 to 1 and arms a 32-frame wait; sub-step 1 counts it down; sub-step 2
		// picks the next step at random.
		c.V1 = ram.ReadU16( c.S1 + 46 );
		if( c.V1 == 0 ) {
			c.V0 = 32;
			ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
			c.V1 = 1;
			ram.WriteU16( c.S1 + 86, (ushort)c.V1 );
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		} else if( c.V1 == 1 ) {
			c.V0 = ram.ReadU16( c.S1 + 128 );
			c.V0 = unchecked( c.V0 - 1 );
			ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
			c.V0 = unchecked( c.V0 << 16 );
			if( c.V0 == 0 ) {
				c.V0 = ram.ReadU16( c.S1 + 46 );
				c.V0 = unchecked( c.V0 + 1 );
				ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
			}
		} else if( c.V1 == 2 ) {
			c.RA = 0x801B2078;
			GetDistanceToPlayerX_rare( c, m );
			bool useStep16;
			// Inside 72 with matching facing: 3 of 4 outcomes of Random_rare&3 go to step 10, the
			// rest to 16. Inside 72 otherwise: 3 of 4 go to 16, else 8. Farther: Random_rare&7 ==
			// 0 (1 in 8) gives 16, else 8.
			if( (int)c.V0 < 72 ) {
				c.V1 = ram.ReadU16( c.S1 + 20 );
				c.V0 = 0x80070000;
				c.V0 = ram.ReadU16( c.V0 + 0x33EC );
				if( c.V1 == c.V0 ) {
					c.RA = 0x801B20A4;
					Random_rare( c, m );
					c.V0 = (uint)( c.V0 & 3 );
					if( c.V0 != 0 ) {
						c.A0 = 10;
						c.RA = 0x801B20B8;
						SetStep_rare( c, m );
						break;
					}
					useStep16 = true;
				} else {
					c.RA = 0x801B20C8;
					Random_rare( c, m );
					c.V0 = (uint)( c.V0 & 3 );
					useStep16 = c.V0 != 0;
				}
			} else {
				c.RA = 0x801B20E4;
				Random_rare( c, m );
				c.V0 = (uint)( c.V0 & 7 );
				useStep16 = c.V0 == 0;
			}
			if( useStep16 ) {
				c.A0 = 16;
				c.RA = 0x801B2108;
			} else {
				c.A0 = 8;
				c.RA = 0x801B20F8;
			}
			SetStep_rare( c, m );
		}
		break;
	case 8:
		c.V1 = ram.ReadU16( c.S1 + 46 );
		// Sub-step 0 waits for the animation to finish, then sets +12 to zero and +8 to 0x40000 or
		// 0xFFFC0000 by facing and advances. It also calls two dispatched routines, the first with
		// 0x6C6 and the second with 1.
		if( c.V1 == 0 ) {
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x1638 );
			c.A1 = c.S1;
			c.RA = 0x801B23EC;
			AnimateEntity_rare( c, m );
			if( c.V0 != 0 ) break;
			c.V0 = ram.ReadU16( c.S1 + 20 );
			ram.WriteU32( c.S1 + 12, 0 );
			c.V0 = c.V0 != 0 ? 0x40000u : 0xFFFC0000u;
			ram.WriteU32( c.S1 + 8, c.V0 );
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.A0 = 0x6C6;
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
			c.RA = 0x801B2428;
			Dispatcher.Call( c, m, 0x801B001C );
			c.A0 = 1;
			c.RA = 0x801B2430;
			Dispatcher.Call( c, m, 0x801AABB8 );
		} else if( c.V1 == 1 ) {
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x15FC );
			c.RA = 0x801B2448;
			UnkCollisionFunc2_rare( c, m );
			// The word at +8 loses a sixteenth each frame. Adding 15 to negative values makes the
			// shift round toward zero: 0x40000 becomes 0x3C000, and -17 loses -1 rather than -2.
			c.V1 = ram.ReadU32( c.S1 + 8 );
			c.V0 = c.V1;
			if( (int)c.V1 < 0 ) {
				c.V0 = unchecked( c.V1 + 15 );
			}
			c.V0 = (uint)( (int)c.V0 >> 4 );
			c.V0 = unchecked( c.V1 - c.V0 );
			ram.WriteU32( c.S1 + 8, c.V0 );
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x1648 );
			c.A1 = c.S1;
			c.RA = 0x801B2478;
			AnimateEntity_rare( c, m );
			if( c.V0 == 0 ) {
				c.A0 = 3;
				c.RA = 0x801B2518;
				SetStep_rare( c, m );
			}
		}
		break;
	case 10:
		c.V1 = ram.ReadU16( c.S1 + 46 );
		if( c.V1 == 0 ) {
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x1658 );
			c.A1 = c.S1;
			c.RA = 0x801B215C;
			AnimateEntity_rare( c, m );
			if( c.V0 == 0 ) {
				c.V0 = ram.ReadU16( c.S1 + 46 );
				c.V0 = unchecked( c.V0 + 1 );
				ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
			}
			break;
		}
		// Sub-step 1 arms a 64-frame timer, makes a dispatched call with 0x788 and advances, then
		// falls into sub-step 2's work in the same frame.
		if( c.V1 != 1 && c.V1 != 2 ) break;
		if( c.V1 == 1 ) {
			c.A0 = 0x788;
			c.V0 = 64;
			ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
			c.RA = 0x801B217C;
			Dispatcher.Call( c, m, 0x801B001C );
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		}
		// A child is spawned only on frames where the low two bits of the word at 0x8003C998 are
		// zero.
		c.V0 = 0x80040000;
		c.V0 = ram.ReadU32( c.V0 - 0x3668 );
		c.V0 = (uint)( c.V0 & 3 );
		if( c.V0 == 0 ) {
			// AllocEntity_rare searches between 0x8007A958 and 0x1780 bytes beyond; a zero result
			// skips the child but the timer still runs.
			c.A0 = 0x80080000;
			c.A0 = unchecked( c.A0 - 0x56A8 );
			c.A1 = unchecked( c.A0 + 0x1780 );
			c.RA = 0x801B21B4;
			AllocEntity_rare( c, m );
			c.S0 = c.V0;
			c.A0 = 25;
			if( c.S0 != 0 ) {
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801B21CC;
				Dispatcher.Call( c, m, 0x801A922C );
				// The child of type 25 is shifted by 32 along +2 toward the facing side and by -4
				// at +6, gets 0xFB00 at +30 and the parent's facing, and its +36 is the parent's
				// +36 plus 1.
				c.V0 = ram.ReadU16( c.S1 + 20 );
				if( c.V0 != 0 ) {
					c.V0 = ram.ReadU16( c.S0 + 2 );
					c.V0 = unchecked( c.V0 + 32 );
				} else {
					c.V0 = ram.ReadU16( c.S0 + 2 );
					c.V0 = unchecked( c.V0 - 32 );
				}
				ram.WriteU16( c.S0 + 2, (ushort)c.V0 );
				c.V0 = ram.ReadU16( c.S0 + 6 );
				c.V0 = unchecked( c.V0 - 4 );
				ram.WriteU16( c.S0 + 6, (ushort)c.V0 );
				c.V1 = ram.ReadU16( c.S1 + 20 );
				c.V0 = 0xFFFFFB00;
				ram.WriteU16( c.S0 + 30, (ushort)c.V0 );
				ram.WriteU16( c.S0 + 20, (ushort)c.V1 );
				c.V0 = ram.ReadU16( c.S1 + 36 );
				c.V0 = unchecked( c.V0 + 1 );
				ram.WriteU16( c.S0 + 36, (ushort)c.V0 );
			}
		}
		c.V0 = ram.ReadU16( c.S1 + 128 );
		c.V0 = unchecked( c.V0 - 1 );
		ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
		c.V0 = unchecked( c.V0 << 16 );
		if( c.V0 == 0 ) {
			c.A0 = 3;
			c.RA = 0x801B2518;
			SetStep_rare( c, m );
		}
		break;
	case 12:
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x166C );
		c.A1 = c.S1;
		c.RA = 0x801B225C;
		AnimateEntity_rare( c, m );
		if( c.V0 == 0 ) {
			c.A0 = 3;
			c.RA = 0x801B226C;
			SetStep_rare( c, m );
		}
		// Spawning happens only on a frame where the word at +80 equals 8, independent of whether
		// step 3 was just requested.
		c.V1 = ram.ReadU32( c.S1 + 80 );
		c.V0 = 8;
		c.S2 = 0;
		if( c.V1 != c.V0 ) break;
		c.S3 = 0x80080000;
		c.S3 = unchecked( c.S3 - 0x27A8 );
		c.A0 = c.S3;
		// Spawns eight children of type 24 from the 0x8007D858 range, each raised 40 at +6 and
		// numbered 0 to 7 at +48; a failed allocation skips that number.
		while( true ) {
			ZalriVel.Runtime.Interrupts.Poll( c, m );
			c.A1 = unchecked( c.S3 + 0x1780 );
			c.RA = 0x801B2290;
			AllocEntity_rare( c, m );
			c.S0 = c.V0;
			c.A0 = 24;
			if( c.S0 != 0 ) {
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801B22A8;
				Dispatcher.Call( c, m, 0x801A922C );
				c.V0 = ram.ReadU16( c.S0 + 6 );
				c.V0 = unchecked( c.V0 + 40 );
				ram.WriteU16( c.S0 + 6, (ushort)c.V0 );
				c.V0 = ram.ReadU16( c.S1 + 20 );
				ram.WriteU16( c.S0 + 48, (ushort)c.S2 );
				ram.WriteU16( c.S0 + 20, (ushort)c.V0 );
			}
			c.S2 = unchecked( c.S2 + 1 );
			c.V0 = (uint)( (int)c.S2 < 8 ? 1 : 0 );
			if( c.V0 == 0 ) break;
			c.A0 = c.S3;
		}
		c.A0 = c.S3;
		break;
	case 14:
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x168C );
		c.A1 = c.S1;
		c.RA = 0x801B22EC;
		AnimateEntity_rare( c, m );
		if( c.V0 == 0 ) {
			c.A0 = 3;
			c.RA = 0x801B2518;
			SetStep_rare( c, m );
		}
		break;
	case 16:
		c.V0 = ram.ReadU16( c.S1 + 46 );
		if( c.V0 == 0 ) {
			// Sub-step 0 zeroes +8 and +12 and faces the entity once; afterwards the collision
			// helper, animation and the +8 decay run every frame.
			ram.WriteU32( c.S1 + 8, 0 );
			ram.WriteU32( c.S1 + 12, 0 );
			c.RA = 0x801B2318;
			GetSideToPlayer_rare( c, m );
			c.V0 = (uint)( c.V0 & 1 );
			c.V1 = ram.ReadU16( c.S1 + 46 );
			c.V0 = (uint)( c.V0 ^ 1 );
			ram.WriteU16( c.S1 + 20, (ushort)c.V0 );
			c.V1 = unchecked( c.V1 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V1 );
		}
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x15FC );
		c.RA = 0x801B2340;
		UnkCollisionFunc2_rare( c, m );
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x1698 );
		c.A1 = c.S1;
		c.RA = 0x801B2350;
		AnimateEntity_rare( c, m );
		if( c.V0 == 0 ) {
			c.A0 = 3;
			c.RA = 0x801B2360;
			SetStep_rare( c, m );
		}
		c.V1 = ram.ReadU32( c.S1 + 8 );
		c.V0 = c.V1;
		if( (int)c.V1 < 0 ) {
			c.V0 = unchecked( c.V1 + 15 );
		}
		c.V0 = (uint)( (int)c.V0 >> 4 );
		c.V0 = unchecked( c.V1 - c.V0 );
		c.V1 = ram.ReadU32( c.S1 + 80 );
		ram.WriteU32( c.S1 + 8, c.V0 );
		c.V0 = 7;
		// When the word at +80 reaches 7, a dispatched call with 0x786 is made and +8 is reset to
		// 0x40000 or 0xFFFC0000 by facing, replacing this frame's decay.
		if( c.V1 != c.V0 ) break;
		c.A0 = 0x786;
		c.RA = 0x801B2398;
		Dispatcher.Call( c, m, 0x801B001C );
		c.V0 = ram.ReadU16( c.S1 + 20 );
		c.V0 = c.V0 != 0 ? 0x40000u : 0xFFFC0000u;
		ram.WriteU32( c.S1 + 8, c.V0 );
		break;
	case 18:
		// Sub-step 0 sets +86 to 43, sub-step 1 flips the facing flag, and sub-step 2 sets +86
		// back to 1 and returns to step 3, one sub-step per frame.
		c.V1 = ram.ReadU16( c.S1 + 46 );
		if( c.V1 == 0 ) {
			c.V1 = 43;
			ram.WriteU16( c.S1 + 86, (ushort)c.V1 );
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		} else if( c.V1 == 1 ) {
			c.V1 = ram.ReadU16( c.S1 + 46 );
			c.V0 = ram.ReadU16( c.S1 + 20 );
			c.V1 = unchecked( c.V1 + 1 );
			c.V0 = (uint)( c.V0 ^ 1 );
			ram.WriteU16( c.S1 + 20, (ushort)c.V0 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V1 );
		} else if( c.V1 == 2 ) {
			c.V0 = 1;
			ram.WriteU16( c.S1 + 86, (ushort)c.V0 );
			c.A0 = 3;
			c.RA = 0x801B2518;
			SetStep_rare( c, m );
		}
		break;
	case 24:
		c.A0 = 0x80180000;
		c.A0 = unchecked( c.A0 + 0x16AC );
		c.A1 = c.S1;
		c.RA = 0x801B2498;
		AnimateEntity_rare( c, m );
		if( c.V0 == 0 ) {
			c.A0 = 3;
			c.RA = 0x801B2518;
			SetStep_rare( c, m );
		}
		break;
	case 32:
		// Sub-steps 0 to 4 are chosen through the word table at 0x801A5400 (sub-step times 4);
		// sub-step 5 or more does nothing.
		c.V1 = ram.ReadU16( c.S1 + 46 );
		c.V0 = (uint)( c.V1 < 5 ? 1 : 0 );
		if( c.V0 == 0 ) {
			c.V0 = unchecked( c.V1 << 2 );
			break;
		}
		c.V0 = unchecked( c.V1 << 2 );
		c.At = 0x801A0000;
		c.At = unchecked( c.At + c.V0 );
		c.V0 = ram.ReadU32( c.At + 0x5400 );
		// Entry 0 also clears +60, +8 and +12 and advances. Entries 0 and 1 wait on
		// UnkCollisionFunc3_rare bit 0, then set +132 to -16 and +128 to 0 and advance.
		if( c.V0 == 0x801B254C || c.V0 == 0x801B2564 ) {
			if( c.V0 == 0x801B254C ) {
				c.V0 = ram.ReadU16( c.S1 + 46 );
				ram.WriteU16( c.S1 + 60, (ushort)0 );
				ram.WriteU32( c.S1 + 8, 0 );
				ram.WriteU32( c.S1 + 12, 0 );
				c.V0 = unchecked( c.V0 + 1 );
				ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
			}
			c.A0 = 0x80180000;
			c.A0 = unchecked( c.A0 + 0x1604 );
			c.RA = 0x801B2574;
			UnkCollisionFunc3_rare( c, m );
			c.V0 = (uint)( c.V0 & 1 );
			bool landed = c.V0 != 0;
			c.V0 = 0xFFFFFFF0;
			if( !landed ) break;
			c.V1 = ram.ReadU16( c.S1 + 46 );
			ram.WriteU32( c.S1 + 132, c.V0 );
			ram.WriteU16( c.S1 + 128, (ushort)0 );
			c.V1 = unchecked( c.V1 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V1 );
		} else if( c.V0 == 0x801B2598 || c.V0 == 0x801B25C4 ) {
			if( c.V0 == 0x801B2598 ) {
				c.A0 = 0x80180000;
				c.A0 = unchecked( c.A0 + 0x16B4 );
				c.A1 = c.S1;
				c.RA = 0x801B25A8;
				AnimateEntity_rare( c, m );
				// When the animation has finished, the sub-step is forced to 3; +128 is then cut
				// to its low bit.
				bool animating = c.V0 != 0;
				c.V0 = 3;
				if( !animating ) {
					ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
				}
				c.V0 = ram.ReadU16( c.S1 + 128 );
				c.V0 = (uint)( c.V0 & 1 );
				ram.WriteU16( c.S1 + 128, (ushort)c.V0 );
			}
			// On odd counts of +128 a type-31 child is spawned, offset by +132 at +2 and by 32 at
			// +6, and +132 steps by 8.
			c.V0 = ram.ReadU16( c.S1 + 128 );
			c.V0 = (uint)( c.V0 & 1 );
			if( c.V0 != 0 ) {
				c.A0 = 0x80080000;
				c.A0 = unchecked( c.A0 - 0x27A8 );
				c.A1 = unchecked( c.A0 + 0x1780 );
				c.RA = 0x801B25E8;
				AllocEntity_rare( c, m );
				c.S0 = c.V0;
				c.A0 = 31;
				if( c.S0 != 0 ) {
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801B2600;
					Dispatcher.Call( c, m, 0x801A922C );
					c.V0 = ram.ReadU16( c.S0 + 2 );
					// Only the low halfword of +132 is added, which is enough for the ±16 range
					// used here.
					c.A0 = ram.ReadU16( c.S1 + 132 );
					c.V1 = ram.ReadU16( c.S0 + 6 );
					c.V0 = unchecked( c.V0 + c.A0 );
					c.V1 = unchecked( c.V1 + 32 );
					ram.WriteU16( c.S0 + 2, (ushort)c.V0 );
					ram.WriteU16( c.S0 + 6, (ushort)c.V1 );
					c.V0 = ram.ReadU16( c.S1 + 36 );
					c.V0 = unchecked( c.V0 + 1 );
					ram.WriteU16( c.S0 + 36, (ushort)c.V0 );
					// Child +48 = |+132| + (+128 >> 1), e.g. +132 = -8 and +128 = 5 gives 8 + 2 =
					// 10.
					c.V1 = ram.ReadU32( c.S1 + 132 );
					c.V0 = ram.ReadU16( c.S1 + 128 );
					if( (int)c.V1 < 0 ) {
						c.V1 = unchecked( 0u - c.V1 );
					}
					c.V0 = unchecked( c.V0 << 16 );
					c.V0 = (uint)( (int)c.V0 >> 17 );
					c.V1 = unchecked( c.V1 + c.V0 );
					ram.WriteU16( c.S0 + 48, (ushort)c.V1 );
				}
				// +132 cycles -16, -8, 0, 8, 16; adding 8 to 16 gives 24, which is not below 17,
				// so it wraps to -16.
				c.V0 = ram.ReadU32( c.S1 + 132 );
				c.V0 = unchecked( c.V0 + 8 );
				ram.WriteU32( c.S1 + 132, c.V0 );
				c.V0 = (uint)( (int)c.V0 < 17 ? 1 : 0 );
				bool inRange = c.V0 != 0;
				c.V0 = 0xFFFFFFF0;
				if( !inRange ) {
					ram.WriteU32( c.S1 + 132, c.V0 );
				}
			}
			// A dispatched call with 0x68F is made on frames where the low three bits of the word
			// at 0x8003C998 are zero.
			c.V0 = 0x80040000;
			c.V0 = ram.ReadU32( c.V0 - 0x3668 );
			c.V0 = (uint)( c.V0 & 7 );
			if( c.V0 == 0 ) {
				c.A0 = 0x68F;
				c.RA = 0x801B2690;
				Dispatcher.Call( c, m, 0x801B001C );
			}
			// +128 counts up each frame, and the sub-step advances once its value before the
			// increment reaches 33 as a signed halfword.
			c.V0 = ram.ReadU16( c.S1 + 128 );
			c.V1 = unchecked( c.V0 + 1 );
			c.V0 = unchecked( c.V0 << 16 );
			c.V0 = (uint)( (int)c.V0 >> 16 );
			c.V0 = (uint)( (int)c.V0 < 33 ? 1 : 0 );
			ram.WriteU16( c.S1 + 128, (ushort)c.V1 );
			if( c.V0 != 0 ) break;
			c.V0 = ram.ReadU16( c.S1 + 46 );
			c.V0 = unchecked( c.V0 + 1 );
			ram.WriteU16( c.S1 + 46, (ushort)c.V0 );
		} else if( c.V0 == 0x801B26C4 ) {
			// The last entry passes the entity and its companion at S1+188 to the routine at
			// 0x801A9F58.
			c.A0 = c.S1;
			c.RA = 0x801B26CC;
			Dispatcher.Call( c, m, 0x801A9F58 );
			c.A0 = c.S1 + 188;
			c.RA = 0x801B26D4;
			Dispatcher.Call( c, m, 0x801A9F58 );
			destroyed = true;
		} else {
			// Any other table entry is dispatched directly and this frame returns at once.
			Dispatcher.Call( c, m, c.V0 );
			return;
		}
		break;
	case 255:
		// Prints +86 and changes it by one per press: bit 128 of the halfword at 0x80097498 raises
		// it, with +48 as a latch. The latch is cleared when the bit drops.
		c.A1 = (uint)(short)ram.ReadU16( c.S1 + 86 );
		c.A0 = 0x801A0000;
		c.A0 = unchecked( c.A0 + 0x53F0 );
		c.RA = 0x801B26F0;
		SoTN_main.FntPrint( c, m );
		c.V0 = 0x80090000;
		c.V0 = ram.ReadU16( c.V0 + 0x7498 );
		c.V0 = (uint)( c.V0 & 128 );
		if( c.V0 != 0 ) {
			c.V0 = ram.ReadU16( c.S1 + 48 );
			if( c.V0 != 0 ) break;
			c.V0 = ram.ReadU16( c.S1 + 86 );
			c.V1 = ram.ReadU16( c.S1 + 48 );
			c.V0 = unchecked( c.V0 + 1 );
			c.V1 = (uint)( c.V1 | 1 );
			ram.WriteU16( c.S1 + 86, (ushort)c.V0 );
			ram.WriteU16( c.S1 + 48, (ushort)c.V1 );
		} else {
			ram.WriteU16( c.S1 + 48, (ushort)0 );
		}
		// Bit 32 of the same halfword lowers +86 by one per press, latched in +46.
		c.V0 = 0x80090000;
		c.V0 = ram.ReadU16( c.V0 + 0x7498 );
		c.V0 = (uint)( c.V0 & 32 );
		if( c.V0 != 0 ) {
			c.V0 = ram.ReadU16( c.S1 + 46 );
			if( c.V0 == 0 ) {
				c.V0 = ram.ReadU16( c.S1 + 86 );
				c.V1 = ram.ReadU16( c.S1 + 46 );
				c.V0 = unchecked( c.V0 - 1 );
				c.V1 = (uint)( c.V1 | 1 );
				ram.WriteU16( c.S1 + 86, (ushort)c.V0 );
				ram.WriteU16( c.S1 + 46, (ushort)c.V1 );
			}
		} else {
			ram.WriteU16( c.S1 + 46, (ushort)0 );
		}
		break;
	}
	if( !destroyed ) {
		c.V0 = (uint)(short)ram.ReadU16( c.S1 + 86 );
		c.At = 0x80180000;
		c.At = unchecked( c.At + c.V0 );
		// The halfword at +86 indexes the byte table at 0x8018175C, and that byte times 4 selects
		// a record at 0x80181700. For example, byte 3 selects the record at 0x8018170C.
		c.V0 = ram.ReadU8( c.At + 0x175C );
		c.V1 = 0x80180000;
		c.V1 = unchecked( c.V1 + 0x1700 );
		c.V0 = unchecked( c.V0 << 2 );
		c.V1 = unchecked( c.V0 + c.V1 );
		c.V0 = ram.ReadU8( c.V1 );
		c.V1 = unchecked( c.V1 + 1 );
		// The first two record bytes are sign-extended into +16 and +18; the next two are copied
		// unchanged into +70 and +71.
		c.V0 = unchecked( c.V0 << 24 );
		c.V0 = (uint)( (int)c.V0 >> 24 );
		ram.WriteU16( c.S1 + 16, (ushort)c.V0 );
		c.V0 = ram.ReadU8( c.V1 );
		c.V1 = unchecked( c.V1 + 1 );
		c.V0 = unchecked( c.V0 << 24 );
		c.V0 = (uint)( (int)c.V0 >> 24 );
		ram.WriteU16( c.S1 + 18, (ushort)c.V0 );
		c.V0 = ram.ReadU8( c.V1 );
		ram.WriteU8( c.S1 + 70, (byte)c.V0 );
		c.V0 = ram.ReadU8( c.V1 + 1 );
		ram.WriteU8( c.S1 + 71, (byte)c.V0 );
	}
	// Restores the saved registers from the frame slots written at entry and releases the 48
	// bytes.
	c.RA = ram.ReadU32( c.SP + 40 );
	c.S3 = ram.ReadU32( c.SP + 36 );
	c.S2 = ram.ReadU32( c.SP + 32 );
	c.S1 = ram.ReadU32( c.SP + 28 );
	c.S0 = ram.ReadU32( c.SP + 24 );
	c.SP = unchecked( c.SP + 48 );
}
}
